/*
 * On entry, hides the start screen, clears the SDK client's in-progress flag and starts the SDK
 * connection. The update action does nothing until the client reports the connection complete,
 * then arouses StateInitServerList to pick a server.
 */
using System;
using Assets.Scripts.FSM;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    sealed class StateGetMobageCredential : AbstractState
    {
        public override Action OnEnterAction
        {
            get
            {
                return () =>
                {
                    Parent.GetContainer<UIMenuLogin>().StartLoginUI.SetActive(false);
                    MobageClient.Instance.ClearInDoingStatusFlag();
                    MobageClient.Instance.ConnectSDK();
                };
            }
        }

        public override Action OnUpdateAction
        {
            get
            {
                return () =>
                {
                    if (MobageClient.Instance.IsConnectSDKCompleted == false)
                        return;

                    Parent.Arouse(typeof(StateInitServerList));
                };
            }
        }
    }
}
