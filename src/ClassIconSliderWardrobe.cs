/*
 * Drives one wardrobe icon in the shop slider: it shows whether the outfit is owned or selected,
 * and it runs the coin purchase flow. Start maps numIcon to a wardrobe key, reads saved flags from
 * PlayerPrefs and hides the buy controls for owned items. A tap that isn't a drag either selects
 * an owned item or opens a yes/no dialog whose buttons report back through NotificationCenter
 * callbacks. Every live icon joins a static list, so selecting one clears the checkmark on all the
 * others.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClassIconSliderWardrobe : ClassIconButSliderShop {
    public static string WARDROBE_WAS_SELECTED = "WARDROBE_WAS_SELECTED";

    public static string NAME_WARDROBE = "NAME_WARDROBE";

    public static string IS_BUY = "IS_BUY1";

    public static string IS_BUY_BY_ADS = "IS_BUY_BY_ADS";

    public static string DEFAULT = "DEFAULT";

    public static string FASHION = "FASHION";

    public static string KING = "KING";

    public static string NINJAS = "NINJAS";

    public static string PIRATES = "PIRATES";

    public static string SPORTSMEN = "SPORTSMEN";

    public static string ROCKERS = "ROCKERS";

    public static string CLOWNS = "CLOWNS";

    /// <summary>
    /// Shared by every instance: Start adds each icon, OnDestroy removes it, and CancelActiveGalka
    /// walks the list.
    /// </summary>
    private static ArrayList ArrIconSliderWardrobe = new ArrayList();

    public Text displayName;

    private string nameWardrobe;

    private GameObject galka;

    private GameObject imageBuy;

    private GameObject imagePrice;

    private GameObject imagePic;

    private GameObject butFree;

    private bool isSales;

    private bool isHideBuyWas;

    /// <summary>
    /// numIcon values 1 to 8 pick a key, and any other value leaves nameWardrobe null. For example,
    /// numIcon 3 gives CLOWNS, so the purchase flag is stored under CLOWNS plus IS_BUY. When
    /// nothing is saved, the checkmark shows on the DEFAULT icon.
    /// </summary>
    public override void Start() {
        base.Start();
        if (numIcon == 1)
            nameWardrobe = DEFAULT;
        if (numIcon == 2)
            nameWardrobe = ROCKERS;
        if (numIcon == 3)
            nameWardrobe = CLOWNS;
        if (numIcon == 4)
            nameWardrobe = SPORTSMEN;
        if (numIcon == 5)
            nameWardrobe = KING;
        if (numIcon == 6)
            nameWardrobe = NINJAS;
        if (numIcon == 7)
            nameWardrobe = PIRATES;
        if (numIcon == 8)
            nameWardrobe = FASHION;
        setChineText();
        galka = transform.Find("picGalIconWardrobe").gameObject;
        imageBuy = transform.Find("imageBuy").gameObject;
        imagePrice = transform.Find("imagePrice").gameObject;
        imagePic = transform.Find("Image").gameObject;
        butFree = transform.Find("butFree").gameObject;
        var str = PlayerPrefs.GetString(NAME_WARDROBE, DEFAULT);
        galka.SetActive(str == nameWardrobe);
        ArrIconSliderWardrobe.Add(this);
        // Free items and kids mode also go through hideBuyButton(false), which stores the purchase
        // flag, so they are recorded as bought on their first Start.
        if (PlayerPrefs.GetInt(nameWardrobe + IS_BUY) == 1 || realCost == 0 || ClassFlags.IsKids) {
            hideBuyButton(false);
            return;
        }

        if (PlayerPrefs.GetInt(nameWardrobe + IS_BUY_BY_ADS) == 1) hideBuyButton(true);
        return;
    }

    private void setChineText() {
        if (numIcon == 1)
            displayName.text = "定期";
        if (numIcon == 2)
            displayName.text = "圣诞";
        if (numIcon == 3)
            displayName.text = "冬季";
        if (numIcon == 4)
            displayName.text = "维京人";
        if (numIcon == 5)
            displayName.text = "国王";
        if (numIcon == 6)
            displayName.text = "忍者";
        if (numIcon == 7)
            displayName.text = "海盗";
        if (numIcon == 8) displayName.text = "时髦";
    }

    /// <summary>
    /// Setting isSales makes later taps only select the item. isHideBuyWas lets the picture drop by
    /// 0.3 world units only once, even though Start and selectThis can both call this method; items
    /// with realCost 0 never move. The bool decides which of the two ownership flags is written.
    /// </summary>
    private void hideBuyButton(bool isBuyByAds) {
        butFree.SetActive(false);
        imageBuy.SetActive(false);
        imagePrice.SetActive(false);
        isSales = true;
        if (!isHideBuyWas && realCost > 0) {
            isHideBuyWas = true;
            imagePic.transform.position = new Vector3(imagePic.transform.position.x,
                imagePic.transform.position.y - 0.3f, imagePic.transform.position.z);
        }

        if (isBuyByAds == false) {
            PlayerPrefs.SetInt(nameWardrobe + IS_BUY, 1);
            return;
        }

        PlayerPrefs.SetInt(nameWardrobe + IS_BUY_BY_ADS, 1);
    }

    /// <summary>
    /// The slider is told about every release, but the buy or select step runs only when the shop
    /// scroll wasn't dragged, so a swipe never starts a purchase.
    /// </summary>
    public override void OnPointerUp(PointerEventData eventData) {
        base.OnPointerUp(eventData);
        ClassSliderWardrobe.SliderWardrobe.clickIconWardrobe(this);
        if (!ClassShopScroll.IsWasMove) buyWardrobe();
    }

    /// <summary>
    /// Items that are already owned skip the dialog. Otherwise the coin balance picks the dialog,
    /// and its OK and close handlers stay registered until closeYesNo or OnDestroy removes them.
    /// </summary>
    private void buyWardrobe() {
        if (isSales) {
            selectThis(false);
            return;
        }

        if (ClassCoins.Instance.getCoins() < realCost) {
            if (!ClassFlags.IsXiaomi)
                ClassSliderYesNoMain.Show("Not enough\n money.", true, true, true, 0, 30);
            ClassSliderYesNoMain.Show("钱不够", true, true, true, 0, 65);
            NotificationCenter.getI.addCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, okYesNoNoMoney);
            NotificationCenter.getI.addCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, closeYesNo);
            return;
        }

        if (!ClassFlags.IsXiaomi)
            ClassSliderYesNoMain.Show("Confirm your\npurchase.", true, true, true, 0, 30);
        ClassSliderYesNoMain.Show("确认购买", true, true, true, 0, 65);
        NotificationCenter.getI.addCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, okYesNo);
        NotificationCenter.getI.addCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, closeYesNo);
    }

    /// <summary>
    /// OK on the not-enough-money dialog opens the coin shop.
    /// </summary>
    private void okYesNoNoMoney(object sender) {
        ClassShopScroll.ShopScroll.clickCoints(true);
        return;
    }

    /// <summary>
    /// All three handlers are removed whichever dialog was shown. The default argument lets the
    /// method be called without a sender.
    /// </summary>
    private void closeYesNo(object sender = null) {
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, closeYesNo);
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, okYesNo);
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, okYesNoNoMoney);
        return;
    }

    /// <summary>
    /// selectThis runs before the coins are taken. It sets isSales, so a later tap only reselects
    /// the item and charges nothing.
    /// </summary>
    private void okYesNo(object sender) {
        selectThis(false);
        ClassCoins.Instance.dedCoins(realCost);
        return;
    }

    /// <summary>
    /// All checkmarks are cleared before this icon's checkmark is set, which leaves exactly one
    /// showing. The selection is saved, and choosing any wardrobe other than DEFAULT grants the
    /// achievement.
    /// </summary>
    private void selectThis(bool isBuyByAds) {
        CancelActiveGalka();
        PlayerPrefs.SetString(NAME_WARDROBE, nameWardrobe);
        galka.SetActive(true);
        hideBuyButton(isBuyByAds);
        if (nameWardrobe != DEFAULT) ClassAchievements.MakeAchiByName(ClassAchievements.USE_WARDROBE);
        PlayerPrefs.SetInt(WARDROBE_WAS_SELECTED, 1);
        ClassSound.InitAndPlay("clickIcon", 0.5f, true, false);
    }

    /// <summary>
    /// Public entry for unlocking through an ad. It stores the IS_BUY_BY_ADS flag instead of
    /// IS_BUY.
    /// </summary>
    public void buyWardByAds() {
        selectThis(true);
    }

    private void CancelActiveGalka() {
        foreach (ClassIconSliderWardrobe classIconSliderWardrobe in ArrIconSliderWardrobe)
            classIconSliderWardrobe.galka.SetActive(false);
    }

    private void Update() {
    }

    /// <summary>
    /// Unregistering stops the dialog callbacks from reaching a destroyed icon. Leaving the static
    /// list keeps CancelActiveGalka from touching its destroyed checkmark.
    /// </summary>
    private void OnDestroy() {
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_CLOSE, closeYesNo);
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, okYesNo);
        NotificationCenter.getI.removeCallback(ClassSliderYesNo.SliderYesNo_CLICK_OK, okYesNoNoMoney);
        ArrIconSliderWardrobe.Remove(this);
    }
}
