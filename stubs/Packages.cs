// Stand-ins for the outside packages the scripts call: Invector's AI controller, the weapon
// system's launcher and the ads plug-in's demo script. Ads are not shown here.
using UnityEngine;

namespace Invector {
    public class v_AIController : MonoBehaviour {
        public float currentHealth = 100;
    }
}

public class WeaponLauncher : MonoBehaviour {
    public void Shoot() => Debug.Log(gameObject.name + " fired");
}

public class GoogleMobileAdsDemoScript : MonoBehaviour {
    public void ShowInterstitial() => Debug.Log("Interstitial requested; ads stand-in shows none");
}
