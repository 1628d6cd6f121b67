// The engine host's part, and no more: sets the Resources folder and persistentDataPath, makes the
// GameStateManager and runs frames. As the player it waits until the login screen takes taps (the
// sign-in service's mask gone, the fade-in over), taps the background, then types the name and
// password from its arguments (or, with GameDefine's MOBAGE, takes the service's server) and taps
// login. It taps through the first tutorial when it lands there, and runs until the game reaches the
// lobby, or a message box stops it, or the time limit.
//   dotnet run --project examples/Host -- NAME PASSWORD      (with MOBAGE: no arguments)
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    const int MAX_FRAMES = 30 * 60;

    public static int Main(string[] args)
    {
        Resources.Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameHost");
        bool service = Singleton<GameDefine>.ins.MOBAGE;
        if (!service && args.Length < 1)
        {
            Console.Error.WriteLine("usage: Host NAME [PASSWORD]");
            return 2;
        }

        GameStateManager game = MonoSingleton<GameStateManager>.ins;
        MenuLogin menu = Singleton<MenuLogin>.ins;
        MenuMessageBox box = Singleton<MenuMessageBox>.ins;
        Engine.RunUntil(() => menu.m_menuCtrl != null && !menu.m_menuCtrl.MaskLayout.activeSelf && !menu.IsInputBlocked, MAX_FRAMES);

        UIMenuLogin login = menu.m_menuCtrl;
        login.OnClickBackground();
        Engine.RunUntil(() => login.m_tabUsrPwd.isChecked || login.m_tabServerList.isChecked || box.IsShown, MAX_FRAMES);
        if (!service)
        {
            login.m_inUserName.text = args[0];
            login.m_inPassword.text = args.Length > 1 ? args[1] : string.Empty;
        }
        login.OnClickLoginButton();

        Engine.RunUntil(() => game.CurState is GS_Lobby || game.CurState is GS_Tutorial || box.IsShown, MAX_FRAMES);
        string tutorial = string.Empty;
        if (game.CurState is GS_Tutorial)
        {
            Singleton<TutorialManager>.ins.OnTap();
            tutorial = " (the tutorial passed)";
            Engine.RunUntil(() => game.CurState is GS_Lobby || box.IsShown, MAX_FRAMES);
        }
        Engine.RunFrames(1);

        string where = game.CurState is GS_Lobby ? "GS_Lobby" + tutorial
            : box.IsShown ? "message box: " + box.Text : game.CurState.GetType().Name + " (time limit)";
        Console.WriteLine("Ended in " + where + " after " + Time.frameCount + " frames.");
        return game.CurState is GS_Lobby ? 0 : 1;
    }
}
