/*
 * Downloads the configuration data from the bundle server, parses it into StaticConfigure and then
 * saves both the bytes and the parsed version locally before arousing
 * StateDownloadAdditionalLocalization. The entry action resets the retry counter and starts the
 * download coroutine on the UIMenuLogin container. A failed request is retried once. A second
 * failure returns the machine to StateVerifyBundleFile with a timeout message. A parse failure
 * shows a message box, and closing it arouses StateLoginUIAfterInit.
 */
using System;
using System.Collections;
using System.Globalization;
using Assets.Scripts.FSM;
using UnityEngine;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    sealed class StateDownloadConfigureData : AbstractState
    {
        /// <summary>
        /// Counts failed requests since the last entry. It is reset on entry, so each entry allows
        /// one retry, which is two requests in all.
        /// </summary>
        int _retryTimesCounter;

        public override Action OnEnterAction { get { return () =>
        {
            _retryTimesCounter = 0;
            Parent.GetContainer<UIMenuLogin>().StartCoroutine(RadicalRoutine.Run(DownloadServerFileData()));
        }; } }

        public override Action OnUpdateAction { get { return null; } }

        private IEnumerator DownloadServerFileData()
        {
            CKWWW ckwww = new CKWWW(CKResMgr.BUNDLE_SERVER_PATH_ROOT + "Configure.bytes", 20.0f);
            yield return ckwww;

            WWW www = ckwww.WWWData;
            if (www == null || www.isDone == false || www.error != null)
            {
                if (_retryTimesCounter < 1)
                {
                    ++_retryTimesCounter;
                    // Unlike the verify states, this retry keeps the same bundle server instead of
                    // switching.
                    Parent.GetContainer<UIMenuLogin>().StartCoroutine(RadicalRoutine.Run(DownloadServerFileData()));
                }
                else
                {
                    Parent.Arouse(typeof(StateVerifyBundleFile));
                    Singleton<MenuLogin>.ins.SetConnectString(GetType() + "_ConnectTimesOut");
                }
                yield break;
            }

            try
            {
                // The data is parsed before any file is written, so a download that does not parse
                // never replaces the local copy.
                StaticConfigure.CreateByBytes(www.bytes);
            }
            catch (Exception)
            {
                Singleton<MenuMessageBox>.ins.Show(GetType() + "_StaticConfigureException", string.Empty, UIWidget.Pivot.Center, () => Parent.Arouse(typeof(StateLoginUIAfterInit)));
                yield break;
            }

            if (System.IO.Directory.Exists(CKResMgr.BUNDLE_LOCAL_PATH_ROOT) == false)
            {
                System.IO.Directory.CreateDirectory(CKResMgr.BUNDLE_LOCAL_PATH_ROOT);
            }
            string localPath = CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "Configure.bytes";
            string localVersionPath = CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "ConfigureVersion.txt";

            Debug.Log(GetType() + ">>> R:" + StaticConfigure.ins.version);
            System.IO.File.WriteAllBytes(localPath, www.bytes);
            // The version comes from the parsed data and is formatted with the invariant culture.
            // StateVerifyConfigureFile later compares this text with the server's version text.
            System.IO.File.WriteAllText(localVersionPath, StaticConfigure.ins.version.ToString(CultureInfo.InvariantCulture));

            Parent.Arouse(typeof(StateDownloadAdditionalLocalization));
        }
    }
}
