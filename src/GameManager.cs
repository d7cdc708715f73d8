/*
 * Holds the process-wide GameManager, created on first access of inst as a component on its own
 * persistent object, and listens each frame for the Escape key to open the exit popup. The nested
 * IntTime component hands a time to a callback: GetDateTime does so at once with the local clock,
 * while GetDateTime_IEnumerator fetches a time string over the web and converts it.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG;

public partial class GameManager : MonoBehaviour
{
    private static GameManager _inst;
    public static GameManager inst
    {
        get
        {
            // Unity's overloaded null check also counts a destroyed instance as missing, so a new
            // object is built in that case.
            if (_inst == null)
            {
                GameObject g = new GameObject(typeof(GameManager).Name);
                DontDestroyOnLoad(g); // 场景转化不销毁。
                _inst = g.AddComponent<GameManager>();
            }
            return _inst;
        }
    }

    private void LateUpdate()
    {
        // GetKeyUp is true only in the frame the key is released, so holding Escape requests the
        // popup once.
        if (Input.GetKeyUp(KeyCode.Escape)) // esc
        {
            Debug.Log("Escape");
            SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UIExitPopWindow, UILayer.System, null);
            return;
        }
    }

    public class IntTime : MonoBehaviour
    {
        private string timeURL = @"http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1";

        public void GetDateTime(Handler CallBack_GetDateTime)
        {
            if (CallBack_GetDateTime != null)
            {
                // The callback runs synchronously with the device clock; no request is made on
                // this path.
                CallBack_GetDateTime(DateTime.Now);
            }
            return;
        }

        private IEnumerator GetDateTime_IEnumerator(Handler CallBack_GetDateTime)
        {
            WWW getTime = new WWW(timeURL);
            yield return getTime;

            if (getTime.isDone && (string.IsNullOrEmpty(getTime.error)))
            {
                string timeString = getTime.text.Substring(2);
                DateTime timeParse = DateTime.MinValue;

                // The epoch is shifted to local time before the milliseconds are added, e.g. a
                // remainder of 1000 gives one second past the local-time Unix epoch.
                timeParse = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMilliseconds(Convert.ToDouble(timeString));

                if (CallBack_GetDateTime != null)
                {
                    CallBack_GetDateTime(timeParse);
                }
            }
            else
            {
                // On a failed request the callback is not called, so a waiting caller gets no
                // result.
                Debug.LogError("<" + getTime.error + ">");
            }
        }
    }
}
