/*
 * This login step signs in to the game server. On enter it shows the connecting menu and sends
 * credentials: either the sign-in service's user id to that service's server, or the saved name
 * and the login UI's password to GAME_SERVER_URL. Once the reply comes back, a message box either
 * returns the machine to StateLoginUIAfterInit, or the player is stored and the next state is
 * chosen.
 */
using System;
using Assets.Scripts.FSM;
using SimpleJson;
using UnityEngine;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    sealed class StateConnectToGameServerWithUserID : AbstractState
    {
        public override Action OnEnterAction
        {
            get
            {
                return () =>
                {
                    Singleton<MenuConnecting>.ins.Show();
                    string serverURL;
                    JsonObject credentials;
                    if (Singleton<GameDefine>.ins.MOBAGE)
                    {
                        serverURL = "http://" + MobageClient.Instance.ServerIP + ":" + MobageClient.Instance.ServerPort + "/";
                        credentials = new JsonObject { { "userid", MobageClient.Instance.UserId } };
                    }
                    else
                    {
                        serverURL = Singleton<GameDefine>.ins.GAME_SERVER_URL;
                        credentials = new JsonObject
                        {
                            { "username", PlayerPrefs.GetString("CK_USER_NAME") },
                            { "password", Parent.GetContainer<UIMenuLogin>().m_password }
                        };
                    }
                    MonoSingleton<WWWConnect>.ins.Connect(serverURL, credentials, OnConnected);
                };
            }
        }

        public override Action OnUpdateAction { get { return null; } }

        private void OnConnected(JsonObject data)
        {
            // The sign-in fails when there is no reply, or when the reply's code is missing or not
            // 200. The text shown is the reply's "error" value, or else this type's name followed
            // by "_ERR_ConnectFail".
            if (data == null || data.IsError())
            {
                object error = null;
                if (data == null || !data.TryGetValue("error", out error))
                {
                    error = GetType() + "_ERR_ConnectFail";
                }
                Singleton<MenuConnecting>.ins.Hide();
                Singleton<MenuLogin>.ins.SetConnectString(error.ToString());
                // The machine only moves on once the box is closed, and the connect string keeps
                // the same error text.
                Singleton<MenuMessageBox>.ins.Show(error.ToString(), string.Empty, UIWidget.Pivot.Center, () => Parent.Arouse(typeof(StateLoginUIAfterInit)));
                return;
            }

            ServerTime.SetServerTime(Convert.ToInt32(data["servertime"]));
            // The profile's tutorialFlag picks the next state: a flag of 6 has the lowest bit
            // clear, so StateGoToTutorial follows, while 7 leads to StateGetFPEX.
            PlayerInfo player = PlayerInfo.FromJson((JsonObject)data["player"]);
            Singleton<PlayerInfoManager>.ins.LocalPlayer = player;

            // The first tutorial sets the lowest tutorial flag.
            Parent.Arouse((player.profile.tutorialFlag & 1) == 0 ? typeof(StateGoToTutorial) : typeof(StateGetFPEX));
        }
    }
}
