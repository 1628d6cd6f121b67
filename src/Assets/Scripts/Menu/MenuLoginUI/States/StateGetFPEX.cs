/*
 * Requests the fpEX value from the game server through WWWConnect. A positive value queues a
 * localized MSG_FP message on MenuLobby, and then the machine moves on to StateGetLoginInfo. An
 * empty or error reply disconnects, shows the connecting overlay, arouses this same state again
 * and sets a connect-fail string.
 */
using System;
using Assets.Scripts.FSM;
using SimpleJson;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    internal sealed class StateGetFPEX : AbstractState
    {
        public override Action OnEnterAction
        {
            get
            {
                return () => MonoSingleton<WWWConnect>.ins.Request("area.friendHandler.getFPEX",
                    new JsonObject
                    {
                        {"playerid", 0}
                    }, E_SignalType.OnGetFPEX, OnGetFPEX);
            }
        }

        public override Action OnUpdateAction { get { return null; } }

        private void OnGetFPEX(JsonObject data)
        {
            if (data == null || data.IsError())
            {
                OnFailed();
                return;
            }
            object p_item;
            // A missing fpEX key is not treated as an error, and the state still advances. A value
            // of zero or less adds no message.
            if (data.TryGetValue("fpEX", out p_item))
            {
                var fpEx = Convert.ToInt32(p_item);
                if (fpEx > 0)
                {
                    Singleton<MenuLobby>.ins.m_loginMessage.Add(new LoginMessage {m_message = string.Format(Localization.instance.Get("MSG_FP"), fpEx)});
                }
            }
            Parent.Arouse(typeof(StateGetLoginInfo));
        }

        private readonly Action _retryAction;

        internal StateGetFPEX()
        {
            // Arousing this state again sends the request again. The connecting overlay covers the
            // wait.
            _retryAction = () =>
            {
                Singleton<MenuConnecting>.ins.Show();
                Parent.Arouse(typeof(StateGetFPEX));
            };
        }

        private void OnFailed()
        {
            MonoSingleton<WWWConnect>.ins.Disconnect();
            _retryAction();
            Singleton<MenuLogin>.ins.SetConnectString(Localization.instance.Get("StateGetFPEX_ERR_ConnectFail"));
        }
    }
}
