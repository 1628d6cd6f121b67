/*
 * Drives the login flow end to end through Harness: opening the login screen, signing in by form
 * or by OnConnect, a refused password, the MobageClient server list and wheel, local mode, and a
 * first-time tutorial. Each test builds its own Harness, so the engine, PlayerPrefs and persistent
 * data start fresh, then advances frames until the expected GameState appears. One theory also
 * checks that the configuration is fetched only when the server reports a version other than the
 * bundled one, and that the version in effect is written beside the downloaded bundles.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LoginTests
    {
        [Fact]
        public void StartOpensTheLoginScreen()
        {
            using (Harness h = new Harness())
            {
                UIMenuLogin login = h.Start();
                Assert.IsType<GS_Startup>(h.Game.CurState);
                Assert.Equal("Ver 1.7.5", login.m_lbVersion.text);
                Assert.Equal("BGM_Login", MonoSingleton<AudioManager>.ins.m_curBGM);
                Assert.True(login.StartLoginUI.activeSelf);
            }
        }

        [Fact]
        public void SignInReachesTheLobbyWithTheLoginMessages()
        {
            using (Harness h = new Harness())
            {
                h.SignIn("alice", "secret");
                Assert.True(h.RunUntilState<GS_Lobby>());
                Assert.Equal("alice", PlayerInfoManager.ins.LocalPlayer.profile.name);
                Assert.Equal("Welcome to the test server.", Localization.instance.Get("SERVER_NOTICE"));
                MenuLobby lobby = Singleton<MenuLobby>.ins;
                // alice receives three login messages. The first two are closed with false and the
                // third with true, and only that last close opens the store on the monthly page.
                Assert.Equal(3, lobby.m_loginMessage.Count);
                Assert.Contains("5", lobby.m_loginMessage[0].m_message);
                Assert.Contains("3", lobby.m_loginMessage[1].m_message);
                lobby.OnCloseMessage(false);
                lobby.OnCloseMessage(false);
                lobby.OnCloseMessage(true);
                Assert.Equal(MenuStore.StorePage.BuyMonthlyUser, Singleton<MenuStore>.ins.Page);
            }
        }

        [Fact]
        public void AnEmptyPasswordIsSentAs1234()
        {
            using (Harness h = new Harness())
            {
                h.SignIn("bob", "");
                Assert.True(h.RunUntilState<GS_Lobby>());
                // With an empty password, nothing under CK_USER_PW is written to the saved
                // PlayerPrefs file.
                Assert.DoesNotContain("CK_USER_PW", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json")));
                // Unlike alice, bob receives no login messages.
                Assert.Empty(Singleton<MenuLobby>.ins.m_loginMessage);
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndTheFormComesBack()
        {
            using (Harness h = new Harness())
            {
                UIMenuLogin login = h.SignIn("alice", "wrong");
                // The refusal comes back asynchronously, so frames run until the message box is
                // shown.
                Assert.True(h.RunUntil(() => Singleton<MenuMessageBox>.ins.IsShown));
                Assert.Equal(Localization.instance.Get("LOGIN_ERR_PASSWORD"), Singleton<MenuMessageBox>.ins.Text);
                Singleton<MenuMessageBox>.ins.OnClickOK();
                // After OK the form returns on the user/password tab with both fields still
                // filled, and the game stays in GS_Startup.
                Assert.True(login.m_tabUsrPwd.isChecked);
                Assert.Equal("alice", login.m_inUserName.text);
                Assert.Equal("wrong", login.m_inPassword.text);
                Assert.IsType<GS_Startup>(h.Game.CurState);
            }
        }

        [Theory]
        [InlineData(101, true)]
        [InlineData(null, false)]
        public void TheConfigurationIsDownloadedOnlyWhenTheServersVersionDiffers(int? serverVersion, bool downloaded)
        {
            using (Harness h = new Harness(serverVersion))
            {
                // Read from the ConfigureVersion text resource, so the expectation follows
                // whatever version is bundled.
                int bundled = int.Parse(((TextAsset)Resources.Load("ConfigureVersion")).text);
                h.SignIn("bob", "1234");
                Assert.True(h.RunUntilState<GS_Lobby>());
                Assert.Equal(serverVersion ?? bundled, StaticConfigure.ins.version);
                Assert.Equal(downloaded, UnityEngine.Debug.Lines.Any(x => x.Contains("StateDownloadConfigureData>>> R:")));
                // In both cases the version in effect is written to ConfigureVersion.txt under the
                // local bundle root.
                Assert.Equal((serverVersion ?? bundled).ToString(), File.ReadAllText(CKResMgr.BUNDLE_LOCAL_PATH_ROOT + "ConfigureVersion.txt"));
            }
        }

        [Theory]
        [InlineData(null, null, "Server 2")]   // by user id: 10001 % 2
        [InlineData("1", "2", "Server 1")]     // the remembered server comes first
        [InlineData(null, "1", "Server 1")]    // then the newest
        public void SignInThroughTheServiceWithAServerFromTheListAndAnotherFromTheWheel(string remembered, string latest, string chosen)
        {
            using (Harness h = new Harness(mobage: true))
            {
                PlayerPrefs.SetString("SELECTED_SERVER", remembered);
                // The first bundle root is pointed at port 1, so any request through it would
                // fail. The assertion after login shows it was replaced by the contentURL from the
                // JSON.
                Singleton<GameDefine>.ins.BUNDLE_SERVER_PATH_ROOT_LIST[0] = "http://127.0.0.1:1/bundle/";
                // Server 1 listens on port 1 and Server 2 on the harness port, so only Server 2
                // can complete the login at the end.
                MobageClient.Configure("{\"userId\":\"10001\",\"latestServerId\":\"" + latest + "\",\"contentURL\":\"" + h.Url + "bundle/\",\"servers\":["
                    + "{\"id\":\"1\",\"name\":\"Server 1\",\"ip\":\"127.0.0.1\",\"port\":1},"
                    + "{\"id\":\"2\",\"name\":\"Server 2\",\"ip\":\"127.0.0.1\",\"port\":" + h.Server.Port + "}]}");
                UIMenuLogin login = h.Start();
                login.OnClickBackground();
                Assert.True(h.RunUntil(() => login.m_tabServerList.isChecked));
                Assert.Equal(chosen, login.m_lbServerName.text);
                // PlayerPrefs keeps the chosen server's id, which GetServerInfoFromId maps back to
                // the same name.
                Assert.Equal(chosen, MobageClient.Instance.GetServerInfoFromId(PlayerPrefs.GetString("SELECTED_SERVER")).name);

                // Each OnSelectServer opens the wheel, and OnPick updates the label and the stored
                // id at once, with no frames run.
                login.OnSelectServer();
                Singleton<MenuPopupWheel>.ins.OnPick("Server 1");
                Assert.Equal("Server 1", login.m_lbServerName.text);
                Assert.Equal("1", PlayerPrefs.GetString("SELECTED_SERVER"));
                login.OnSelectServer();
                Singleton<MenuPopupWheel>.ins.OnPick("Server 2");
                Assert.Equal("2", PlayerPrefs.GetString("SELECTED_SERVER"));

                login.OnClickLoginButton();
                Assert.True(h.RunUntilState<GS_Lobby>());
                Assert.Equal(h.Url + "bundle/", Singleton<GameDefine>.ins.BUNDLE_SERVER_PATH_ROOT_LIST[0]);
                // The profile name is built from the userId in the JSON.
                Assert.Equal("mobage_10001", PlayerInfoManager.ins.LocalPlayer.profile.name);
            }
        }

        [Fact]
        public void OnConnectSignsInWithTheGivenNameAndPassword()
        {
            using (Harness h = new Harness())
            {
                h.Start().OnConnect("bob", "1234");
                Assert.True(h.RunUntilState<GS_Lobby>());
                Assert.Equal("bob", PlayerInfoManager.ins.LocalPlayer.profile.name);
            }
        }

        [Fact]
        public void LocalModeUsesTheDefaultPlayerWithoutAServer()
        {
            using (Harness h = new Harness())
            {
                h.Start();
                // No server request is needed here: the connection state becomes Local and the
                // default player is used.
                MenuLogin.EnterLocalMode();
                Assert.Equal(E_ConnectionState.Local, MonoSingleton<WWWConnect>.ins.State);
                Assert.Equal("Local", PlayerInfoManager.ins.LocalPlayer.profile.name);
            }
        }

        [Fact]
        public void ANewPlayerGoesToTheTutorialThenTheLobby()
        {
            using (Harness h = new Harness())
            {
                h.SignIn("carol", "pw");
                // carol is treated as a new player, so the first sign-in lands in GS_Tutorial, and
                // one tap finishes it.
                Assert.True(h.RunUntilState<GS_Tutorial>());
                Assert.NotNull(Singleton<TutorialManager>.ins.Current);
                Singleton<TutorialManager>.ins.OnTap();
                Assert.True(h.RunUntilState<GS_Lobby>());

                h.Game.ChangeToState(typeof(GS_Startup));
                h.SignIn("carol", "pw");
                // The condition accepts either state so that a second tutorial fails the IsType
                // check below instead of timing out.
                Assert.True(h.RunUntil(() => h.Game.CurState is GS_Lobby || h.Game.CurState is GS_Tutorial));
                Assert.IsType<GS_Lobby>(h.Game.CurState);
            }
        }
    }
}
