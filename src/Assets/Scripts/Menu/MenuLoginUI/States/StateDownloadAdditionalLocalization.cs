/*
 * This login step fetches Localization.txt from the bundle server and merges it into the loaded
 * localization before the game-server sign-in. A failed download is tried once more; a second
 * failure moves to StateVerifyBundleFile with a time-out message.
 */
using System;
using System.Collections;
using Assets.Scripts.FSM;
using UnityEngine;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    sealed class StateDownloadAdditionalLocalization : AbstractState
    {
        int _retryTimesCounter;

        public override Action OnEnterAction { get { return () =>
        {
            _retryTimesCounter = 0;
            Parent.GetContainer<UIMenuLogin>().StartCoroutine(RadicalRoutine.Run(DownloadServerFileData()));
        }; } }

        public override Action OnUpdateAction { get { return null; } }

        private IEnumerator DownloadServerFileData()
        {
            CKWWW ckwww = new CKWWW(CKResMgr.BUNDLE_SERVER_PATH_ROOT + "Localization.txt", 20.0f);
            // CKWWW ends when the download completes or after 20 seconds. A timed-out download is
            // not done, so the check below counts it as failed.
            yield return ckwww;

            WWW www = ckwww.WWWData;
            if (www == null || www.isDone == false || www.error != null)
            {
                // The counter, reset on enter, allows exactly one retry, which runs as a new
                // coroutine on the login UI.
                if (_retryTimesCounter < 1)
                {
                    ++_retryTimesCounter;
                    Parent.GetContainer<UIMenuLogin>().StartCoroutine(RadicalRoutine.Run(DownloadServerFileData()));
                }
                else
                {
                    Parent.Arouse(typeof(StateVerifyBundleFile));
                    Singleton<MenuLogin>.ins.SetConnectString(GetType() + "_ConnectTimesOut");
                }
                yield break;
            }

            Localization.instance.Merge(www.text);
            Parent.Arouse(typeof(StateConnectToGameServerWithUserID));
        }
    }
}
