/*
 * Login screen controller that owns the login state machine and connects UI events to it. Start
 * registers the fourteen login states on a TranscationManager and arouses StateInit, and from
 * there the states move each other on through Arouse. The background-click and login-button
 * handlers advance the machine only from specific current states. Update copies
 * MenuLogin.LoginString into the status label and shows the mask while the SDK client is
 * initializing. The chosen server id is kept in the SELECTED_SERVER preference and the current
 * password in m_password, where the states read them.
 */
using Assets.Scripts.FSM;
using UnityEngine;
using Assets.Scripts.Menu.MenuLoginUI.States;

public class UIMenuLogin : MenuRootController
{
    /// <summary>
    /// Update overwrites this label every frame with MenuLogin.LoginString, so change the text
    /// through MenuLogin.SetConnectString.
    /// </summary>
    public UILabel ConnectingState;

    public GameObject m_bottomBar;
    public UIAnimController m_fadeinAnim;
    public UIInput m_inPassword;
    public UIInput m_inUserName;
    public UILabel m_lbHidden;
    public UILabel m_lbServerName;
    public UILabel m_lbVersion;
    public UITabPage m_tabServerList;
    public UITabPage m_tabUsrPwd;
    public GameObject MaskLayout;
    // The password of this sign-in, held in memory only and never written to the preferences.
    public string m_password = string.Empty;

    /// <summary>
    /// Main login state machine, set up in Start. Its current state gates OnClickBackground and
    /// OnClickLoginButton and is shown in the debug overlay.
    /// </summary>
    private readonly TranscationManager _transcationManager = new TranscationManager();
    public GameObject StartLoginUI;

    private void SetConnectingUI(string stringValue)
    {
        ConnectingState.text = stringValue;
    }

    private void OnGUI()
    {
        // The debug overlay appears only when SHOW_CHEAT is on. It shows the current state's name
        // without its namespace, plus the manager's debug text.
        if (Singleton<GameDefine>.ins.SHOW_CHEAT)
        {
            var style = new GUIStyle(GUI.skin.label)
            {
                normal =
                {
                    textColor = Color.red
                },
                fontSize = 20
            };

            GUI.Label(new Rect(10, 60, 1000, 30),
                string.Format("{0} >>> {1} [LOG:{2}]", GetType(), _transcationManager.CurrentState != null ? _transcationManager.CurrentState.ToString().Replace("Assets.Scripts.Menu.MenuLoginUI.States.", string.Empty) : string.Empty, _transcationManager.DebugString), style);
        }
    }

    private void Start()
    {
        MaskLayout.SetActive(false);

        m_lbHidden.lineWidth = 960;
        m_lbHidden.text = string.Empty;
        // Runs i from 1 to 6 and appends three localized strings each time, 18 lookups in all.
        for (int i = 1; i <= 6; i++)
        {
            m_lbHidden.text += Localization.instance.Get("PVPMAID_STONE" + i + "_DESC");
            m_lbHidden.text += Localization.instance.Get("maidP_100" + i);
            m_lbHidden.text += Localization.instance.Get("maidP_200" + i);
        }

        // Init runs before any state is registered or aroused.
        _transcationManager.Init(this);

        _transcationManager.Register(typeof(StateInit));
        _transcationManager.Register(typeof(StateGetMobageCredential));
        _transcationManager.Register(typeof(StateInitServerList));
        _transcationManager.Register(typeof(StateLoginUIAfterInit));
        _transcationManager.Register(typeof(StateVerifyBundleFile));
        _transcationManager.Register(typeof(StateVerifyConfigureFile));
        _transcationManager.Register(typeof(StateDownloadBundleData));
        _transcationManager.Register(typeof(StateDownloadConfigureData));
        _transcationManager.Register(typeof(StateDownloadAdditionalLocalization));
        _transcationManager.Register(typeof(StateConnectToGameServerWithUserID));
        _transcationManager.Register(typeof(StateGetFPEX));
        _transcationManager.Register(typeof(StateGetLoginInfo));
        _transcationManager.Register(typeof(StateGoToTutorial));
        _transcationManager.Register(typeof(StateGoToLobby));
        // StateInit waits for a background click; see OnClickBackground.
        _transcationManager.Arouse(typeof(StateInit));
    }

    private void Update()
    {
        SetConnectingUI(Singleton<MenuLogin>.ins.LoginString);

        // The mask stays up for as long as SDK initialization is in progress.
        MaskLayout.SetActive(MobageClient.Instance.IsInInit);
    }

    public void OnSelectServer()
    {
        ServerInfo currentServer = MobageClient.Instance.GetServerInfoFromId(PlayerPrefs.GetString("SELECTED_SERVER"));
        // Opens a wheel of every server name with the saved server preselected. The choice comes
        // back through OnServerChanged.
        Singleton<MenuPopupWheel>.ins.Show(MobageClient.Instance.ServersName, currentServer.name, OnServerChanged);
    }
    
    public void OnServerChanged(string serverName)
    {
        var server = MobageClient.Instance.GetServerInfoFromName(serverName);
        // An unknown name, or a server whose address can't be applied, leaves the label and the
        // saved selection unchanged.
        if (server != null)
        {
            if (MobageClient.Instance.SetIPAndPortFromServersList(server.id))
            {
                m_lbServerName.text = server.name;
                PlayerPrefs.SetString("SELECTED_SERVER", server.id);
            }
        }
    }

    public void OnConnect(string name, string password)
    {
        PlayerPrefs.SetString("CK_USER_NAME", name);
        m_password = password;

        // Runs StateConnectToGameServerWithUserID on a new machine that has only that state
        // registered, separate from _transcationManager.
        TranscationManager t = new TranscationManager();
        t.Init(this);
        t.Register(typeof(StateConnectToGameServerWithUserID));
        t.Arouse(typeof(StateConnectToGameServerWithUserID));
    }

    public void OnClickBackground()
    {
        //点背景
        if (_transcationManager.CurrentState ==
                typeof(StateInit))
        {
            // In MOBAGE mode, a finished SDK init moves on to StateGetMobageCredential. An init
            // still running ignores the click. A failed init shows its failure text and quits the
            // application when the box closes.
            if (Singleton<GameDefine>.ins.MOBAGE)
            {
                if (MobageClient.Instance.IsInitSDKCompleted)
                {
                    _transcationManager.Arouse(
                        typeof(StateGetMobageCredential));
                }
                else
                {
                    if (MobageClient.Instance.IsInInit)
                        return;

                    Singleton<MenuMessageBox>.ins.Show(
                        MobageClient.Instance.InitSDKFailedString, string.Empty,
                        UIWidget.Pivot.Center, Application.Quit);
                }
            }
            else
            {
                _transcationManager.Arouse(typeof(StateLoginUIAfterInit));
            }
        }
        else if (_transcationManager.CurrentState.ToString().Contains("Failed"))
        {
            if (Singleton<GameDefine>.ins.MOBAGE)
            {
                _transcationManager.Arouse(
                    MobageClient.Instance.IsConnectSDKCompleted == false
                        ? typeof(StateGetMobageCredential)
                        : typeof(StateLoginUIAfterInit));
            }
            else
            {
                _transcationManager.Arouse(typeof(StateLoginUIAfterInit));
            }
        }
    }

    public void OnClickLoginButton()
    {
        // Acts only while StateLoginUIAfterInit is current, so repeated clicks during verification
        // are ignored.
        if (_transcationManager.CurrentState ==
            typeof(StateLoginUIAfterInit))
        {
            if (!Singleton<GameDefine>.ins.MOBAGE)
            {
                m_tabUsrPwd.isChecked = false;
                // The trimmed user name is saved, and StateLoginUIAfterInit shows it on the next
                // visit.
                PlayerPrefs.SetString("CK_USER_NAME", m_inUserName.text.Trim());
                m_password =
                    string.IsNullOrEmpty(m_inPassword.text)
                        ? "1234"
                        : m_inPassword.text.Trim();
            }
            else
            {
                if (string.IsNullOrEmpty(MobageClient.Instance.ContentURL) == false)
                {
                    // A content URL from the SDK replaces the first bundle server entry before
                    // bundle verification starts.
                    Singleton<GameDefine>.ins.BUNDLE_SERVER_PATH_ROOT_LIST[0] = MobageClient.Instance.ContentURL;
                }
                m_tabServerList.isChecked = false;
            }

            // Both modes go on to bundle and configuration verification, then to the download and
            // localization states.
            _transcationManager.Arouse(typeof(StateVerifyBundleFile));
        }
    }
}
