/// <summary>
/// кнопка в слайдере покупки предметов
/// </summary>
public class ClassIconButSliderShop : ClassBaseButton
{
    /// <summary>
    /// Index of the item this shop button stands for.
    /// </summary>
    public int numIcon;

    /// <summary>
    /// реальная цена если стоит -1 то не продается
    /// </summary>
    public int realCost;


    /// <summary>
    /// нет звука
    /// </summary>
    public override void playSoundOnClick()
    {
        // Shop buttons click without the base button sound.
        return;
    }
}
