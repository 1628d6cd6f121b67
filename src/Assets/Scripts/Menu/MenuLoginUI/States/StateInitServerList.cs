/*
 * Chooses the game server and then arouses StateLoginUIAfterInit. It tries three sources in order:
 * the id saved under SELECTED_SERVER, the server the SDK client reports as latest, and a server
 * picked from the full list by user id. A pick counts only if SetIPAndPortFromServersList accepts
 * it, and only then is it saved to SELECTED_SERVER. When a pick can't be applied, or no servers
 * are known, a message box is shown, and closing it arouses StateGetMobageCredential.
 */
using System;
using Assets.Scripts.FSM;
using UnityEngine;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    internal sealed class StateInitServerList : AbstractState
    {
        public override Action OnEnterAction
        {
            get
            {
                return () =>
                {
                    if (!String.IsNullOrEmpty(PlayerPrefs.GetString("SELECTED_SERVER")))
                    {
                        string selectedServer = PlayerPrefs.GetString("SELECTED_SERVER");

                        if (MobageClient.Instance.SetIPAndPortFromServersList(selectedServer))
                        {
                            Parent.Arouse(typeof(StateLoginUIAfterInit));
                            return;
                        }
                        // A saved id that no longer resolves is cleared so it is not tried again.
                        // The code then falls through to the latest server.
                        PlayerPrefs.SetString("SELECTED_SERVER", String.Empty);
                    }


                    ServerInfo latestServerInfo = MobageClient.Instance.GetLatestServerInfo();
                    if (latestServerInfo != null)
                    {
                        if (MobageClient.Instance.SetIPAndPortFromServersList(latestServerInfo.id))
                        {
                            PlayerPrefs.SetString("SELECTED_SERVER", latestServerInfo.id);
                            Parent.Arouse(typeof(StateLoginUIAfterInit));
                            return;
                        }


                        // When a latest server is reported but can't be applied, the list-based
                        // pick below is not tried.
                        Singleton<MenuMessageBox>.ins.Show(GetType() + ">latestServerInfo.2", string.Empty, UIWidget.Pivot.Center, () =>
                        {
                            Parent.Arouse(typeof(StateGetMobageCredential));
                        });
                        return;
                    }

                    // A user id that is not a number counts as 0, which picks the first server.
                    int userId;
                    if (!Int32.TryParse(MobageClient.Instance.UserId, out userId))
                    {
                        userId = 0;
                    }
                    if (MobageClient.Instance.ServersInfo != null && MobageClient.Instance.ServersInfo.Count > 0)
                    {
                        // Spreads users over the list by remainder. For example, user id 7 with 3
                        // servers gives index 1.
                        int index = (userId % MobageClient.Instance.ServersInfo.Count);
                        ServerInfo serverInfo = MobageClient.Instance.ServersInfo[index];
                        if (MobageClient.Instance.SetIPAndPortFromServersList(serverInfo.id))
                        {
                            PlayerPrefs.SetString("SELECTED_SERVER", serverInfo.id);

                            Parent.Arouse(typeof(StateLoginUIAfterInit));
                            return;
                        }

                        Singleton<MenuMessageBox>.ins.Show(GetType() + ">latestServerInfo==null.2", string.Empty, UIWidget.Pivot.Center, () =>
                        {
                            Parent.Arouse(typeof(StateGetMobageCredential));
                        });
                        return;
                    }
                    // Reached only when the server list is null or empty.
                    Singleton<MenuMessageBox>.ins.Show(GetType() + ">latestServerInfo==null.3", string.Empty, UIWidget.Pivot.Center, () =>
                        {
                            Parent.Arouse(typeof(StateGetMobageCredential));
                        });
                };
            }
        }

        public override Action OnUpdateAction
        {
            get { return null; }
        }
    }
}
