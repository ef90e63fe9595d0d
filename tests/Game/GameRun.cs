using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as a user runs it: the stand-in server in-process, the program's own start, the stand-in's frame loop.
/// Each run has its own working folder, where the client keeps SaveData.dat.
/// </summary>
public sealed class GameRun : IDisposable
{
    public GameServer.ServerHost Server { get; private set; }

    /// <summary>
    /// A folder per run, so one run never reads another's SaveData.dat.
    /// </summary>
    public string Folder { get; } = Path.Combine(Path.GetTempPath(), "pbo-test-" + Guid.NewGuid().ToString("N"));

    public GameRun(bool withServer = true)
    {
        Directory.CreateDirectory(Folder);
        // WriteSaveData and the client use the relative path SaveData.dat, so the run works inside
        // its own folder.
        Directory.SetCurrentDirectory(Folder);
        if (withServer)
        {
            // The port is fixed, so a server left running would block the next run;
            // DisposedOnFailure frees it when a start fails.
            Server = new GameServer.ServerHost(15000);
        }
    }

    /// <summary>Starts the game as Program.Main does, and waits for the title screen.</summary>
    public GameRun Start(string editMode = null)
    {
        return DisposedOnFailure(() =>
        {
            // Start can be called again inside one run (a restart), so the host is reset before
            // the new start.
            Host.Reset();
            // a new process starts without the old window groups of the game's static UIFactory
            UIFactory.Instance.Clear();
            // A static flag that would otherwise carry over from an earlier start.
            GameEnvironment.IsLogMenu = false;
            Program.CreateScene(editMode);
            Assert.True(WaitFor("データの引継ぎ"), Host.Screen);
            // the client drops what it sends before the version check has come back
            WaitUntil(() => NetworkComponent.Instance.Communicator == null || NetworkComponent.Instance.Communicator.IsVerified, 5);
        });
    }

    public static string Screen => Host.Screen;

    /// <summary>The account that LogIn made.</summary>
    public GameServer.Account Account { get; private set; }

    /// <summary>Starts the game with save data of a new account that has these characters, and logs in to the
    /// character lobby.</summary>
    public GameRun LogIn(params string[] characterNames)
    {
        return DisposedOnFailure(() => LogInCharacters(null, characterNames));
    }

    private void LogInCharacters(string editMode, string[] characterNames)
    {
        // Each login makes a fresh account, and every character in it is a fighter.
        Account = Server.World.CreateAccount();
        foreach (var name in characterNames)
        {
            Server.World.CreateCharacter(Account, new RegisterCharaData { Name = name, ClassType = PlayerClassType.FIGHTER });
        }
        // Written before the start, so the client finds the save data when X logs in from the
        // title.
        WriteSaveData(Account.LoginData());
        Start(editMode);
        Press(KeyCode.X);
        Assert.True(WaitFor("キャラクターロビー"), Host.Screen);
    }

    /// <summary>Runs a step of a chained start; on failure the run is disposed (its server frees the port) first.</summary>
    private GameRun DisposedOnFailure(Action action)
    {
        try
        {
            action();
            return this;
        }
        catch
        {
            // A `using var run = new GameRun().EnterGame()` only gets the run if the chain
            // returns, so a failing step disposes it here before rethrowing.
            Dispose();
            throw;
        }
    }

    /// <summary>Logs in with one character and enters the game with it, up to the moment the player controls it.</summary>
    public GameRun EnterGame(string name = "アリス", string editMode = null)
    {
        return DisposedOnFailure(() =>
        {
            LogInCharacters(editMode, new[] { name });
            // The first X opens the slot's menu and the second picks its first entry, entering the
            // game.
            Press(KeyCode.X, KeyCode.X);
            Assert.True(WaitUntil(() => UnitController.UnitComp != null && Host.Screen.Contains("ONLINE: ")), Host.Screen);
            // the field fades in a second after it is built, as the screen does for a user
            Host.Step(90);
            Assert.True(WaitUntil(() => !GameEnvironment.IsLockUnit && !LoadingComponent.Instance.IsLoading), Host.Screen);
            // EnterGame makes exactly one character, so Single never sees more.
            Character = Account.Characters.Single();
        });
    }

    /// <summary>Sends a command from the server to the game, as the server does of its own accord.</summary>
    public void Push(ICommand command)
    {
        // Exactly one session must have entered with a character; Single throws on none or
        // several.
        Server.Sessions.Single(s => s.Character != null).Send(command);
    }

    /// <summary>The character that EnterGame plays.</summary>
    public GameServer.Character Character { get; private set; }

    /// <summary>Steps frames until the screen shows the text.</summary>
    public bool WaitFor(string text, double seconds = 10)
    {
        // StepUntil returns false on timeout instead of throwing, so callers assert the result and
        // pass Screen as the message.
        return Host.StepUntil(() => Host.Screen.Contains(text), seconds);
    }

    public bool WaitUntil(Func<bool> condition, double seconds = 10)
    {
        return Host.StepUntil(condition, seconds);
    }

    /// <summary>Presses the keys one after another, as a user does: a little after the screen has stopped loading
    /// (KeyManager ignores keys while the game loads or fades, and the first frame after), a few frames apart.</summary>
    public void Press(params KeyCode[] keys)
    {
        foreach (var key in keys)
        {
            Host.StepUntil(() => !LoadingComponent.Instance.IsLoading);
            Host.Step(2);
            Host.Press(key);
            Host.Step(4);
        }
    }

    /// <summary>Takes a step (or a turn) with an arrow key, once the unit can move, and waits until it stands.</summary>
    public void Walk(params KeyCode[] keys)
    {
        foreach (var key in keys)
        {
            // Waits until the unit stands and is unlocked, so each key starts its own step or
            // turn.
            Assert.True(WaitUntil(() => !UnitController.UnitComp.IsMove && !GameEnvironment.IsLockUnit), Host.Screen);
            Host.Press(key);
            Host.Step(2);
            Assert.True(WaitUntil(() => !UnitController.UnitComp.IsMove), Host.Screen);
        }
    }

    /// <summary>Walks from the start (3, 3) up to the row y = 6, along it to x, turns to the unit beside (the NPCs
    /// stand at y = 7, so UpArrow faces them) and acts on it with X.</summary>
    public GameRun TalkTo(int x, KeyCode face = KeyCode.UpArrow)
    {
        return DisposedOnFailure(() =>
        {
            // Three steps up from (3, 3) reach the row y = 6.
            Walk(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow);
            WalkAlongAndTalk(3, x, face);
        });
    }

    /// <summary>Walks along the row it stands on from x = fromX to x, turns to face and talks (X).</summary>
    public void WalkAlongAndTalk(int fromX, int x, KeyCode face = KeyCode.UpArrow)
    {
        // The step follows the sign of x - fromX; for fromX 3 and x 8 that is five RightArrow, and
        // for fromX == x none.
        for (int i = fromX; i != x; i += x > fromX ? 1 : -1)
        {
            Walk(x > fromX ? KeyCode.RightArrow : KeyCode.LeftArrow);
        }
        Walk(face);
        Press(KeyCode.X);
    }

    /// <summary>Opens the main menu (Z) and, for each index of the path, the entry at that index of the menu shown.</summary>
    public void OpenMenu(params int[] path)
    {
        Press(KeyCode.Z);
        Assert.True(WaitFor("メニュー"), Host.Screen);
        foreach (int index in path)
        {
            // Entry n is reached with n DownArrow presses from the top, so the path {5, 2} opens
            // the sixth entry and then the third of its menu.
            for (int i = 0; i < index; i++)
            {
                Press(KeyCode.DownArrow);
            }
            Press(KeyCode.X);
        }
    }

    /// <summary>Types into the focused input field, then lets a few frames run.</summary>
    public void Type(string text)
    {
        Host.Type(text);
        Host.Step(4);
    }

    /// <summary>Writes the save data the client logs in with.</summary>
    public void WriteSaveData(LoginData loginData)
    {
        FileUtils.SaveFile("SaveData.dat", loginData);
    }

    public void StopServer()
    {
        // Null-safe, so a run without a server, or one already stopped, still disposes.
        Server?.Dispose();
        Server = null;
    }

    public void Dispose()
    {
        Host.Reset();
        StopServer();
        // Windows will not delete a process's current directory, so the run leaves its folder
        // first.
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(Folder, true);
    }
}
