/*
 * Empty MonoBehaviour holding three private string keys; its Start does nothing, so attaching it
 * has no effect at runtime.
 */
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public class ClassNotifications : MonoBehaviour
    {
        private static string NOTIFY = "NOTIFY";
        private static string IS_WAS_CANCEL_NOTIFY = "IS_WAS_CANCEL_NOTIFY";
        private static string IS_WAS_SET_NOTIFY3 = "IS_WAS_SET_NOTIFY3";


        // Use this for initialization
        public void Start()
        {
        }
    }// ClassNotifications
}
