/*
 * Builds a fresh game environment for each test. The constructor resets the engine, nulls the
 * static instance of every listed Singleton type by reflection, points persistent data at a new
 * temporary folder, clears PlayerPrefs, and starts a GameServer.Server on a free port, then aims
 * GameDefine at it for both game requests and bundle downloads. Tests call Start or SignIn, then
 * advance frames with RunUntil or RunUntilState until a condition holds. Dispose stops the server
 * and fails the test if the engine recorded any exception.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Starts the game as the host does (fresh engine, fresh persistent data, the server stand-in
    /// in-process) and runs its frames.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        /// <summary>
        /// The constructor clears Singleton&lt;T&gt;.s_ins for each type here, so none of these
        /// carries state from an earlier test; a singleton left out of this list would keep its old
        /// instance.
        /// </summary>
        static readonly Type[] Singletons =
        {
            typeof(GameDefine), typeof(PlayerInfoManager), typeof(MenuLogin), typeof(MenuLobby), typeof(MenuMessageBox),
            typeof(MenuConnecting), typeof(MenuPopupWheel), typeof(MenuStore), typeof(MenuMission), typeof(MenuMissionResult),
            typeof(TutorialManager), typeof(PlotDialogue),
        };

        public readonly GameServer.Server Server;
        public readonly string Url;

        public Harness(int? configureVersion = null, bool mobage = false)
        {
            Engine.Reset();
            foreach (Type type in Singletons)
            {
                typeof(Singleton<>).MakeGenericType(type).GetField("s_ins", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            // A new GUID folder per harness, so saved files such as PlayerPrefs.json never leak
            // between tests.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameTests", Guid.NewGuid().ToString("N"));
            PlayerPrefs.DeleteAll();
            Server = new GameServer.Server(GameServer.Server.FreePort(), configureVersion);
            Server.Start();
            Url = "http://127.0.0.1:" + Server.Port + "/";
            GameDefine define = Singleton<GameDefine>.ins;
            define.MOBAGE = mobage;
            define.GAME_SERVER_URL = Url;
            // Both bundle roots point at the local server, so whichever entry the game uses is
            // served in-process.
            define.BUNDLE_SERVER_PATH_ROOT_LIST = new[] { Url + "bundle/", Url + "bundle/" };
        }

        public GameStateManager Game
        {
            get { return MonoSingleton<GameStateManager>.ins; }
        }

        /// <summary>The login screen as the game opens it.</summary>
        public UIMenuLogin Start()
        {
            GameStateManager game = Game;
            Engine.RunFrames(3);
            return Singleton<MenuLogin>.ins.m_menuCtrl;
        }

        public UIMenuLogin SignIn(string name, string password)
        {
            UIMenuLogin login = Start();
            login.OnClickBackground();
            login.m_inUserName.text = name;
            login.m_inPassword.text = password;
            login.OnClickLoginButton();
            return login;
        }

        public bool RunUntil(Func<bool> done)
        {
            // 900 is the frame limit handed to Engine.RunUntil; callers assert on the returned
            // boolean.
            return Engine.RunUntil(done, 900);
        }

        public bool RunUntilState<T>() where T : GameState
        {
            return RunUntil(() => Game.CurState is T);
        }

        public void Dispose()
        {
            Server.Dispose();
            // Runs after the server is disposed, so an exception recorded by the engine fails the
            // test even when every earlier assertion passed.
            Assert.Empty(Engine.Exceptions);
        }
    }
}
