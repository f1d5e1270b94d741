/*
 * Checks network reachability and warns the user through a dialog when the device is offline or
 * not on a local network.
 */
using UnityEngine;

public class NetworkManager : MonoBehaviour {

    static public NetworkManager Instance
    {
        get { return OzSingleton.GetSingleTon<NetworkManager>(); }
    }	

    /// <summary>
    /// 확인.
    /// </summary>
 	public bool CheckCurrentNetwork() 
	{
        // With no connection the only button is OK and any dialog result quits the app; the method
        // returns false.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Dialog.ShowMessage(StringUtil.NETWORK_NOT_WIFI, StringUtil.TITLE, delegate(DialogState state) { Application.Quit(); }, StringUtil.OK, string.Empty);
    		return false;
        }

        // Carrier data gets a Continue/Cancel dialog; Cancel quits, but the method returns true at
        // once without waiting for the answer.
        if ( Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Dialog.ShowMessage(StringUtil.NETWORK_NOT_WIFI, StringUtil.TITLE, delegate(DialogState state) {
                 if (state == DialogState.Cancel)
                 {
                     Application.Quit();
                 }
             }, StringUtil.CONTINUE, StringUtil.CANCEL);	
        }

		return true;
	}
}
