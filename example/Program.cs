// The host's part, as Unity plays it: starts the server stand-ins where data/settings.json points,
// creates the scene's "GameLauncher" object, runs frames, lets the game server send the player's data,
// a title list and a newly gained title, and prints what the client shows.
using System;
using System.IO;
using System.Threading;
using LitJson;
using Servers;
using UnityEngine;

JsonData setting = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data/settings.json")));
using GameServer game = new GameServer((int)setting["GameServer"]["port"]);
using PlatformLoginServer platform = new PlatformLoginServer((int)setting["PlatformServer"]["port"]);

new GameObject("GameLauncher").AddComponent<GameLauncher>();
Host.RunFrames(2);

// The player enters: the game server sends the player's data, then the titles.
game.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_PLAYER_DATA, Converter.Struct2Bytes(new CMD_G_MasterData { dwUserID = 1 }));

CMD_G_TitleList list = new CMD_G_TitleList { iTitle = new int[128] };
list.iTitle[0] = 2;
game.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_TITLE_LIST, Converter.Struct2Bytes(list));
CMD_G_TitleData owned = new CMD_G_TitleData { iTitleID = 2, iEffectiveTime = -1, bIsUse = 1 };
game.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_TITLE_DATA, Converter.Struct2Bytes(owned));
CMD_G_ActiveTitle gained = new CMD_G_ActiveTitle { iTitleID = 3, iLeftTime = 3600 };
game.Send((uint)CMD_GAME.MAIN_G_MASTER_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_TITLE, Converter.Struct2Bytes(gained));

GameObject toasts = GameObject.Find("Anchor/PanelUI 3 Toast");
for (int i = 0; i < 500 && toasts.transform.childCount == 0; i++)
{
    Host.RunFrame();
    Thread.Sleep(2);
}
foreach (UILabel label in toasts.GetComponentsInChildren<UILabel>())
    Console.WriteLine("Toast: " + label.text);
foreach (int id in ((CMD_G_TitleList)PlayerData.GlobalData[(int)PQT_Data.Title]).iTitle)
{
    if (id <= 0) break;
    G_MasterTitle title = new G_MasterTitle();
    ScriptInfo.G_GetMasterTitle(id, ref title);
    G_TitleData data = PlayerData.MyData.GetData<G_TitleData>((int)PQT_Data.Title, id);
    Console.WriteLine("Title " + id + " " + ChatInput.BytesToString(title.cName) + (data.bIsUse ? " (worn)" : ""));
}
