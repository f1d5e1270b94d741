/*
 * Reconnects to the game server address stored in PlayerData. It retries with a growing delay and
 * returns to the login scene when there is no address or the retries run out. A coroutine waits
 * m_fWait seconds, starts the connection through GameSceneManager and subscribes OnConnected to
 * OzTcpClient's result event. OnConnected unsubscribes, closes the reconnect dialog on success,
 * and otherwise raises the delay and restarts the coroutine.
 */
using UnityEngine;
using System.Collections;
using OzNet.Client;
using ProtoBuf;

public class ReconnectController : MonoBehaviour
{
    /// <summary>
    /// Delay in seconds before the next attempt. It is 0 for the first attempt and grows by 1 after
    /// each failure.
    /// </summary>
    protected float m_fWait = 0;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(ConnectGameServer());
    }


    void OnDestroy()
    {
        StopAllCoroutines();
        OzTcpClient.instance.connectResultHandler -= OnConnected;
    }

    private IEnumerator ConnectGameServer()
    {
        yield return new WaitForSeconds(m_fWait);
        string ip = PlayerData.instance.gameServerIP.IP;
        int port = PlayerData.instance.gameServerIP.Port;
        if (string.IsNullOrEmpty(ip))
        {
            // With no stored game server address there is nothing to reconnect to, so it loads the
            // login scene.
            LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_LOGIN,false,LoadingScene.LoadType.Common);
        }
        else
        {
            GameSceneManager.instance.OnConnenctGameInScene(ip, port);
            // Removes the handler before adding it, so there is only one subscription even though
            // the retry path in OnConnected has already added one.
            OzTcpClient.instance.connectResultHandler -= OnConnected;
            OzTcpClient.instance.connectResultHandler += OnConnected;
        }
    }

    public void OnConnected(bool bConnected)
    {
        OzTcpClient.instance.connectResultHandler -= OnConnected;
        if (bConnected)
        {
            Dialog.CloseReconnect();
        }
        else
        {
            // Trace: failures set the delay to 1, 2 and 3, and each retries after that many
            // seconds. The fourth failure reaches 4 and loads the login scene, so there are four
            // attempts in total.
            m_fWait += 1.0f;
            if (m_fWait < 4)
            {
				// Unity's overloaded null check is true once this component has been destroyed, so
				// no retry is scheduled after that.
				if(this!=null)
				{
	                OzTcpClient.instance.connectResultHandler += OnConnected;
	                StopAllCoroutines();
	                StartCoroutine(ConnectGameServer());
				}
            }
            else
            {
                LoadingScene.Instance.FadeAndLoadLevel(GameUtil.SCENE_LOGIN, false, LoadingScene.LoadType.Common);
            }
        }
    }

}
