/*
 * Serializable settings holding an app ID, key and test-mode flag, empty or off by default.
 */
using UnityEngine;
namespace AppStoresSupport
{
	[System.Serializable]
	public class AppStoreSetting  {

        public string AppID = "";
        public string AppKey = "";

        public bool IsTestMode = false;

	    public AppStoreSetting() {
	        
	    }

    }
}
