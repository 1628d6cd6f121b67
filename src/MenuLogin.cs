/*
 * Menu wrapper for the login screen. It shows the UIMenuLogin controller with a fade-in and holds
 * LoginString, which the controller copies into its status label every frame. It can also switch
 * the connection and local player to local mode while the game is still starting up.
 */
using System;
using Assets.Scripts.FSM;
using UnityEngine;

public class MenuLogin : MenuBase<MenuLogin>
{
    public UIMenuLogin m_menuCtrl;

    public string LoginString { get; private set; }

    public void Show()
    {
        this.Show(true);
        m_menuCtrl = this.Controller as UIMenuLogin;
        FadeIn();
    }

    public override void FadeIn()
    {
        // Input stays blocked until the fade-in animation's callback reopens it.
        BlockInput();
        m_menuCtrl.m_fadeinAnim.Play(
            () =>
            {
                OpenInput();
            });
    }

    public static void EnterLocalMode()
    {
        // Has no effect unless the current game state is GS_Startup.
        if (MonoSingleton<GameStateManager>.ins.CurState is GS_Startup)
        {
            MonoSingleton<WWWConnect>.ins.EnterLocalMode();

            //Backdoor use local player info instead of server one.
            Singleton<PlayerInfoManager>.ins.LocalPlayer = PlayerInfo.GetDefaultPlayerInfo();
        }
    }

    public void SetConnectString(string description, string subIndex = "")
    {
        Debug.LogError("[APP LOG]" + DateTime.Now + "---" + description + subIndex);
        // A null or empty description clears LoginString and drops subIndex. Otherwise the
        // description is localized and subIndex is appended to it.
        if (!string.IsNullOrEmpty(description))
        {
            LoginString = StringExtension.ToLoc(description) + subIndex;
        }
        else
        {
            LoginString = string.Empty;
        }
    }
}
