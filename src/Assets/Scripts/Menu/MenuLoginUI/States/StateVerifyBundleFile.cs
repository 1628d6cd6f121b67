/*
 * Compares the cached bundle version with the bundle server's and picks the next state. It goes to
 * StateDownloadBundleData when an update or repair is needed, and otherwise to
 * StateVerifyConfigureFile. On entry it shows the connecting overlay and runs the check as a
 * coroutine on the UIMenuLogin container. If the version request fails or returns blank text, it
 * switches bundle server and retries once. A second failure arouses this state again with a
 * timeout message. On first run, the local files are seeded from the BundleInfo and BundleVersion
 * assets in Resources.
 */
using System;
using System.Collections;
using System.IO;
using Assets.Scripts.FSM;
using UnityEngine;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    sealed class StateVerifyBundleFile : AbstractState
    {
        /// <summary>
        /// Counts failures since the last entry. Because it is reset on entry, each entry allows
        /// one server switch and one retry.
        /// </summary>
        int _retryTimesCounter;

        public override Action OnEnterAction
        {
            get
            {
                return () =>
                {
                    _retryTimesCounter = 0;
                    Singleton<MenuConnecting>.ins.Show();
                    Parent.GetContainer<UIMenuLogin>().StartCoroutine(RadicalRoutine.Run(CheckServerFileVersion()));
                };
            }
        }

        public override Action OnUpdateAction
        {
            get
            {
                return null;
            }
        }

        private IEnumerator CheckServerFileVersion()
        {
            CKWWW ckwww = new CKWWW(CKResMgr.BUNDLE_SERVER_PATH_ROOT + "BundleVersion.txt", 20.0f);
            yield return ckwww;

            WWW www = ckwww.WWWData;
            if (www == null || www.isDone == false || www.error != null || www.text == null || (www.text != null && www.text.Trim() == string.Empty))
            {
                if (_retryTimesCounter < 1)
                {
                    ++_retryTimesCounter;
                    CKResMgr.ChangeBundleServer();
                    Parent.GetContainer<UIMenuLogin>().StartCoroutine(RadicalRoutine.Run(CheckServerFileVersion()));
                }
                else
                {
                    Parent.Arouse(typeof(StateVerifyBundleFile));
                    Singleton<MenuLogin>.ins.SetConnectString(GetType() + "_ConnectTimesOut");
                }
                yield break;
            }

            // Creating a folder that already exists does nothing, so the reads and writes below
            // always have a folder.
            Directory.CreateDirectory(CKResMgr.BUNDLE_LOCAL_PATH_ROOT); 
            string localFileVersion = string.Empty;
            string localPath = CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "BundleVersion.txt";

            if (File.Exists(localPath))
            {
                localFileVersion = File.ReadAllText(localPath);
            }
            else
            {
                // With no local version file, the packaged info and version are copied out of
                // Resources. If the version asset is missing, localFileVersion stays empty. An
                // empty value never equals the non-blank server text, so a download follows.
                TextAsset data = (TextAsset)Resources.Load("BundleInfo");
                if (data != null)
                {
                    File.WriteAllBytes(CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "BundleInfo.bytes", data.bytes);
                    Resources.UnloadAsset(data);
                }
                data = (TextAsset)Resources.Load("BundleVersion");
                if (data != null)
                {
                    File.WriteAllText(CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "BundleVersion.txt", data.text);
                    localFileVersion = data.text;
                    Resources.UnloadAsset(data);
                }
            }
            Debug.Log(GetType() + ">>> L:" + localFileVersion.Trim() + " R:" + www.text.Trim());
            // The comparison uses trimmed text, so "12\n" and "12" count as equal.
            if (localFileVersion.Trim() != www.text.Trim())
            {
                Parent.Arouse(typeof(StateDownloadBundleData));
            }
            else if(!File.Exists(CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "BundleInfo.bytes"))
            {
                Parent.Arouse(typeof(StateDownloadBundleData));
            }
            else
            {
                try
                {
                    // Parsed only to prove the file reads as BundleInfo, and the result is
                    // dropped. Any exception sends the machine to download again.
                    File.ReadAllBytes(CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "BundleInfo.bytes").FromProtoBuff<BundleInfo>();
                }
                catch (Exception)
                {
                    Parent.Arouse(typeof(StateDownloadBundleData));
                    yield break;
                }
                Parent.Arouse(typeof(StateVerifyConfigureFile));
            }
        }
    }
}
