/*
 * This login step downloads BundleInfo.bytes and then BundleVersion.txt from the bundle server. It
 * checks that the first parses as a BundleInfo, writes both files under the local bundle folder
 * and moves to StateVerifyConfigureFile. If either download fails, both are fetched once more; if
 * they fail again, the machine moves to StateVerifyBundleFile.
 */
using System;
using System.Collections;
using System.IO;
using Assets.Scripts.FSM;
using UnityEngine;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    sealed class StateDownloadBundleData : AbstractState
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
            CKWWW info = new CKWWW(CKResMgr.BUNDLE_SERVER_PATH_ROOT + "BundleInfo.bytes", 20.0f);
            yield return info;
            CKWWW version = new CKWWW(CKResMgr.BUNDLE_SERVER_PATH_ROOT + "BundleVersion.txt", 20.0f);
            yield return version;

            // Both downloads must be done without an error. A 20-second time-out leaves isDone
            // false, so it counts as a failure here.
            if (!IsLoaded(info.WWWData) || !IsLoaded(version.WWWData))
            {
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

            try
            {
                // The bytes are parsed only as a check. Bytes that are not a valid BundleInfo stop
                // the step here with a message box, before anything is written to disk.
                info.WWWData.bytes.FromProtoBuff<BundleInfo>();
            }
            catch (Exception)
            {
                Singleton<MenuMessageBox>.ins.Show(GetType() + "_BundleInfoException", string.Empty, UIWidget.Pivot.Center, () => Parent.Arouse(typeof(StateLoginUIAfterInit)));
                yield break;
            }

            // The folder is created when missing. The version text is written exactly as fetched,
            // while the log shows it trimmed.
            Directory.CreateDirectory(CKResMgr.BUNDLE_LOCAL_PATH_ROOT);
            File.WriteAllBytes(CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "BundleInfo.bytes", info.WWWData.bytes);
            File.WriteAllText(CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "BundleVersion.txt", version.WWWData.text);
            Debug.Log(GetType() + ">>> R:" + version.WWWData.text.Trim());

            Parent.Arouse(typeof(StateVerifyConfigureFile));
        }

        private static bool IsLoaded(WWW www)
        {
            return www != null && www.isDone && www.error == null;
        }
    }
}
