/*
 * Shows the login form once start-up or server selection is done. It unloads the connecting
 * overlay and hides the start screen. It then fills one of two tabs, depending on the MOBAGE flag
 * in GameDefine. Without the flag, it fills the user-name and password tab from the saved
 * CK_USER_NAME and UIMenuLogin.m_password. With the flag, it fills the server tab, labelled with
 * the server saved under SELECTED_SERVER.
 */
using System;
using Assets.Scripts.FSM;
using UnityEngine;

namespace Assets.Scripts.Menu.MenuLoginUI.States
{
    sealed class StateLoginUIAfterInit : AbstractState
    {
        public override Action OnEnterAction
        {
            get
            {
                return () =>
                {
                    Singleton<MenuConnecting>.ins.Unload();
                    Parent.GetContainer<UIMenuLogin>().StartLoginUI.SetActive(false);

                    // 判断是否走的SDK验证流程
                    if (!Singleton<GameDefine>.ins.MOBAGE)
                    {
                        Parent.GetContainer<UIMenuLogin>().m_tabServerList.isChecked = false;
                        Parent.GetContainer<UIMenuLogin>().m_inUserName.text = PlayerPrefs.GetString("CK_USER_NAME");
                        // m_password starts empty in UIMenuLogin. It is set by OnConnect or by the
                        // login button.
                        Parent.GetContainer<UIMenuLogin>().m_inPassword.text = Parent.GetContainer<UIMenuLogin>().m_password;
                        Parent.GetContainer<UIMenuLogin>().m_tabUsrPwd.isChecked = true;
                    }
                    else
                    {
                        Parent.GetContainer<UIMenuLogin>().m_tabUsrPwd.isChecked = false;

                        string lastselected = PlayerPrefs.GetString("SELECTED_SERVER");
                        ServerInfo info = MobageClient.Instance.GetServerInfoFromId(lastselected);

                        // The label uses the id that StateInitServerList or OnServerChanged
                        // stored.
                        Parent.GetContainer<UIMenuLogin>().m_lbServerName.text = info.name;
                        Parent.GetContainer<UIMenuLogin>().m_tabServerList.isChecked = true;
                    }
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
    }
}
