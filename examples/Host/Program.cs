// The engine host's part, and no more: sets the Resources folder and persistentDataPath, makes the
// GameStateManager and runs frames. As the player it taps the background of the start screen, types
// the name and password from its arguments and taps login, then runs until the game reaches the lobby
// or the tutorial, or a message box stops it, or the time limit.
//   dotnet run --project examples/Host -- NAME PASSWORD
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    const int MAX_FRAMES = 30 * 60;

    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Host NAME [PASSWORD]");
            return 2;
        }
        Resources.Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameHost");

        GameStateManager game = MonoSingleton<GameStateManager>.ins;
        Engine.RunUntil(() => Singleton<MenuLogin>.ins.m_menuCtrl != null, 10);
        Engine.RunFrames(2);

        UIMenuLogin login = Singleton<MenuLogin>.ins.m_menuCtrl;
        login.OnClickBackground();
        login.m_inUserName.text = args[0];
        login.m_inPassword.text = args.Length > 1 ? args[1] : string.Empty;
        login.OnClickLoginButton();

        Engine.RunUntil(() => game.CurState is GS_Lobby || game.CurState is GS_Tutorial
            || Singleton<MenuMessageBox>.ins.IsShown, MAX_FRAMES);
        Engine.RunFrames(1);

        string where = game.CurState is GS_Lobby || game.CurState is GS_Tutorial
            ? game.CurState.GetType().Name
            : Singleton<MenuMessageBox>.ins.IsShown ? "message box: " + Singleton<MenuMessageBox>.ins.Text : "login screen (time limit)";
        Console.WriteLine("Ended in " + where + " after " + Time.frameCount + " frames.");
        return game.CurState is GS_Lobby || game.CurState is GS_Tutorial ? 0 : 1;
    }
}
