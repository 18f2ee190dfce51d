/*
 * Lists two tabs, Welcome and AdsSettings; Welcome is the default value.
 */
using UnityEngine;

namespace AppAdvisory
{
    public enum VSTab
    {
        Welcome,
        AdsSettings
    }
}
