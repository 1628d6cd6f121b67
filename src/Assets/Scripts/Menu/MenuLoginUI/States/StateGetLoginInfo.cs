/*
 * Fetches login info from the game server and turns parts of it into lobby login messages before
 * arousing StateGoToLobby. If a maidnpc entry parses as RespGetMaidNPC, it yields a guard-battle
 * message that names the matching battle NPC from StaticConfigure. A short monthly countdown
 * yields a reminder, and closing that reminder with a true flag opens the monthly-purchase store
 * page. An empty or error reply disconnects and arouses this state again with a connect-fail
 * string.
 */
using System;
using Assets.Scripts.FSM;
using SimpleJson;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    sealed class StateGetLoginInfo : AbstractState
    {
        public override Action OnEnterAction
        {
            get
            {
                return () => MonoSingleton<WWWConnect>.ins.Request("area.playerHandler.getLoginInfo",
                    new JsonObject
                    {
                        {"playerid", 0}
                    }, E_SignalType.OnGetLoginInfo, OnGetLoginInfo)
                    ;
            }
        }

        public override Action OnUpdateAction { get { return null; } }

        private void OnGetLoginInfo(JsonObject data)
        {
            if (data == null || data.IsError())
            {
                OnFailed();
                return;
            }
            object p_item;
            if (data.TryGetValue("maidnpc", out p_item))
            {
                RespGetMaidNPC getMaidNPC;
                // Malformed maidnpc JSON is caught and treated as absent, so it never stops the
                // login.
                try
                {
                    getMaidNPC = p_item.ToString().FromJSonString<RespGetMaidNPC>();
                }
                catch (Exception)
                {
                    getMaidNPC = null;
                }
                if (getMaidNPC != null)
                {
                    // The message is added only when at least one battle happened. It takes the
                    // NPC's localized name, the total battles and the wins. For example, 3 wins
                    // and 2 losses give 5 and 3.
                    if ((getMaidNPC.nSucceed + getMaidNPC.nFailed) > 0)
                    {
                        NPCConfigure battlenpc = StaticConfigure.ins.battlenpcs.Find(x => x.id == getMaidNPC.nMaidID);
                        // If the maid id matches no battle NPC, no message is added.
                        if (battlenpc != null)
                        {
                            Singleton<MenuLobby>.ins.m_loginMessage.Add(new LoginMessage()
                            {
                                m_message = string.Format(Localization.instance.Get("MSG_PVPGuard"),
                                    Localization.instance.Get(battlenpc.name),
                                    getMaidNPC.nSucceed + getMaidNPC.nFailed,
                                    getMaidNPC.nSucceed)
                            });
                        }
                    }
                }
            }
            TimeSpan monthlySpan = Singleton<PlayerInfoManager>.ins.LocalPlayer.profile.MonthlyCountdown;
            // The reminder window is more than zero seconds and under three days left. For
            // example, 2 days 5 hours qualifies, but 0 seconds or exactly 3 days does not.
            if (monthlySpan.TotalSeconds > 0 && monthlySpan.TotalDays < 3)
            {
                Singleton<MenuLobby>.ins.m_loginMessage.Add(new LoginMessage()
                {
                    m_message = string.Format(Localization.instance.Get("MSG_Monthly"),
                     monthlySpan.LocalizedShortString()),
                    m_onClose = (flag) =>
                    {
                        if (flag)
                        {
                            Singleton<MenuStore>.ins.Show(MenuStore.StorePage.BuyMonthlyUser,
                                null);

                        }
                    }
                });
            }
            // Every successful reply reaches this step, whichever messages were added.
            Parent.Arouse(typeof(StateGoToLobby));
        }

        private readonly Action _retryAction;

        internal StateGetLoginInfo()
        {
            _retryAction = () =>
            {
                Singleton<MenuConnecting>.ins.Show();
                Parent.Arouse(typeof(StateGetLoginInfo));
            };
        }

        private void OnFailed()
        {
            MonoSingleton<WWWConnect>.ins.Disconnect();
            _retryAction();
            Singleton<MenuLogin>.ins.SetConnectString(Localization.instance.Get("StateGetLoginInfo_ERR_ConnectFail"));
        }
    }
}
