/*
 * Checks how chat broadcast text becomes markup. ParseTxt replaces each {n} phrase and each
 * <kind:...> tag with coloured link markup taken from game tables, and it keeps the text of tags
 * it cannot resolve. A broadcast sent by a test server must end up in both the town chat line and
 * the stored chat history.
 */
using System.Text;
using Servers;
using UnityEngine;
using Xunit;

public class ChatBroadcastTests
{
    [Fact]
    public void TagsBecomeLinksWithTheirTablesNames()
    {
        // The player's own id is set to 77, so <1:77:Me> is expected as a plain coloured name with
        // no user link, while <1:9:Bob> gets one.
        PlayerInfo.m_dwGameID = 77;
        string txt = "{33}<1:9:Bob>{34}<11:2>，<1:77:Me>{68}<2:5201>{4}<3:201003><4:2001><5:1><7:11><8:12005><9:3><10:2>"
            + "<12:2:3><13:0><14:4><15:9><16:1><17:1:2><17:2:6001><6:588>";
        Assert.Equal("恭喜[005fc1][url=用户|9]Bob[/url][-]成为了尊贵的[00FF00][url=VIP|2]钻石VIP2[/url][-]，[005fc1]Me[-]获得了一个"
            + "【[0068E9][url=物品|5201]幸运草[/url][-]】通关[00FF00][url=其他|201003]迷雾森林[/url][-][00FF00][url=其他|2001]熔岩洞窟(普通)[/url][-]"
            + "[00FF00][url=转盘|Activities/TurntablePanel]卓越转盘[/url][-][00FF00][url=其他|11]金矿区[/url][-][00FF00][url=其他|12005]紫色矿点[/url][-]"
            + "[00FF00][url=其他|3]百夫长[/url][-],[00FF00][url=限购礼包|Activities/BuyGiftBagPanel]点击这里购买[/url][-]!"
            + "[00FF00][url=其他|12]护甲三号位附魔[/url][-][00FF00][url=其他|13]金矿守卫[/url][-][00FF00][url=其他|4]元素之塔四层[/url][-]"
            + "[00FF00][url=其他|9]熔岩巨人[/url][-][00FF00][url=其他|1]熔岩巨人[/url][-][url=其他|2]钻石[/url]"
            + "[D501AB][url=物品|6001]幸运石[/url][-][00FF00][url=其他|6]588[/url][-]", ChatBroadcast.ParseTxt(txt));
    }

    [Fact]
    public void FailedLookupsAndBrokenTagsLeaveTheTextReadable()
    {
        // An unknown item, wheel, enchant type and a short resource tag; then a tag with no ':' and
        // one never closed.
        Assert.Equal("a|b|c||错误的配置！|<x>|<1:2", ChatBroadcast.ParseTxt("a<2:999>|b<5:7>|c<12:9>|<12:1:8>|<17:1>|<x>|<1:2"));
    }

    [Fact]
    public void AServerBroadcastReachesTheTownChatLine()
    {
        TestSetup.Roots();
        // The status is set to town before the server connects, because the label checked below is
        // the town chat line.
        MasterData.Status = MasterData.MasterStatus.STAT_TOWN;
        using (GameServer game = new GameServer(0))
        {
            TestSetup.Connect(game, typeof(ChatNetMsg));
            TownChat chat = GameObject.Find("TownChat").GetComponent<TownChat>();
            Host.RunFrame();

            // The payload is UTF-8 with trailing NUL bytes, and the expected label text contains
            // none of them.
            game.Send((uint)CMD_GAME.MAIN_G_CHAT_CITY, (uint)CMD_GAME.SUB_G_BROADCAST_CHAT, Encoding.UTF8.GetBytes("{33}<1:9:Bob>{27}\0\0"));
            // The message passes through the network handler over several frames, so frames are
            // pumped until the label fills.
            TestSetup.RunUntil(() => !string.IsNullOrEmpty(chat.m_lbChat.text));
            Assert.Equal("恭喜[005fc1][url=用户|9]Bob[/url][-]上线啦！", chat.m_lbChat.text);
            // The last entry of ChatInput.wholeChat holds the same parsed text, so the broadcast
            // is also appended to the whole chat history.
            Assert.Equal(chat.m_lbChat.text, ((WholeChat)ChatInput.wholeChat[ChatInput.wholeChat.Count - 1]).chatTxt);
        }
        // Host.Reset runs after the server is disposed, so later tests start from a fresh host.
        Host.Reset();
    }
}
