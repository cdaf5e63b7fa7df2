/*
 * Opens and closes screens with Do, then checks PlayerPrefs keys, GameData counters,
 * GameManager.CurrentScene and which objects are shown. The chest and prompt screens work
 * together: a chest click sets a PromptCtrl request, the prompt shows an icon and a Row text for
 * it, and closing the prompt resets the request. Menu, reward code, share capture, result and
 * revive tests follow the same pattern. Some of them also check Time.timeScale or a file on disk.
 * Static fields and PlayerPrefs are set directly where a test needs a starting state.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class ChestTests : GameTest
{
    [Fact]
    public void ChestGivesAStyleNotYetGivenAndOpensThePrompt()
    {
        Do("set GameData.TreasureNum 1", "open Gift", "click Gift3");
        // One chest on level 1 must leave exactly one GiftStyle1 key, and Single throws if there
        // are none or several. Its index picks the icon: style 6 is below 8 but not below 5, so
        // Icon1.
        int style = Enumerable.Range(0, 9).Single(i => PlayerPrefs.HasKey("GiftStyle1" + i));
        Assert.Equal(0, GameData.TreasureNum);
        Assert.True(PlayerPrefs.HasKey("Gift13"));
        Assert.Equal(GameManager.SceneName.Prompt, GameManager.CurrentScene);
        Assert.Equal(Row(56), Text("Tips"));
        Assert.True(Shown(style < 5 ? "Icon0" : style < 8 ? "Icon1" : "Icon2"));
        Assert.True(Shown("Gift3"));
    }

    [Fact]
    public void NineChestsGiveEveryStyleOnceThenTheClearText()
    {
        Do("set ChooseLVCtrl.CurrentLV 2", "set GameData.TreasureNum 10", "open Gift");
        Assert.False(Shown("ClearText"));
        for (int i = 0; i < 9; i++) Do("click Gift1", "close Prompt");
        Assert.True(Enumerable.Range(0, 9).All(i => PlayerPrefs.HasKey("GiftStyle2" + i)));
        // Nine chests add 15 + 25 + 35 + 45 + 55 = 175 light from zero, plus 3 scrolls and role 7.
        Assert.Equal(15 + 25 + 35 + 45 + 55, GameData.LightNum);
        Assert.Equal(3, GameData.SendNum);
        Assert.Equal("1", PlayerPrefs.GetString("Role7"));
        Assert.True(Shown("ClearText"));
        // Once all nine styles are given, another chest click uses nothing: TreasureNum stays at
        // the 1 left from 10, and the scene remains Gift.
        Do("click Gift4");
        Assert.Equal(1, GameData.TreasureNum);
        Assert.True(Shown("Gift4"));
        Assert.Equal(GameManager.SceneName.Gift, GameManager.CurrentScene);
        Do("close Gift", "open Gift");
        Assert.True(Shown("ClearText"));
    }

    [Fact]
    public void WithNoChestThePromptOffersAnAdUnderFourAdsElseATip()
    {
        // With no chest, a click shows the ad offer. AdvNum1 at 4 replaces it with a plain tip and
        // hides Bt_WatchAdv.
        Do("open Gift", "click Gift1");
        Assert.Equal(Row(20), Text("Tips2"));
        Assert.True(Shown("Icon5"));
        PlayerPrefs.SetInt("AdvNum1", 4);
        Do("close Prompt", "close Gift", "open Gift");
        Assert.False(Shown("Bt_WatchAdv"));
        Do("click Gift1");
        Assert.Equal(Row(19), Text("Tips2"));
        Assert.False(Shown("Icon5"));
    }

    [Fact]
    public void AdsGiveOneChestEachAndTheButtonHidesAtTheFourth()
    {
        Do("open Gift", "click Gift1", "click Icon5");
        Assert.Equal(1, GameData.TreasureNum);
        Assert.Equal("* 1", Text("ShowNum"));
        Assert.True(Shown("Icon6"));
        // Three more ads leave the button shown; the fourth brings AdvNum1 to 4 and hides it.
        Do("close Prompt", "click Bt_WatchAdv", "close Prompt", "click Bt_WatchAdv", "close Prompt");
        Assert.True(Shown("Bt_WatchAdv"));
        Do("click Bt_WatchAdv");
        Assert.Equal(4, GameData.TreasureNum);
        Assert.False(Shown("Bt_WatchAdv"));
        Assert.Equal(4, PlayerPrefs.GetInt("AdvNum1"));
        // The prompt ignores taps for its first second, so the wait is needed before the click
        // closes it.
        Do("wait 1", "click Prompt");
        Assert.Equal(GameManager.SceneName.Gift, GameManager.CurrentScene);
    }
}

public class PromptTests : GameTest
{
    [Fact]
    public void PromptIgnoresTapsForASecondAndResetsWhenClosed()
    {
        // At 0.9 s the tap is ignored and at 1.0 s it closes the prompt. Closing resets GiftID to
        // -1 and clears the texts and Icon0 to Icon13 before the next open.
        PromptCtrl.GiftID = 9;
        PromptCtrl.ShowNum = 1;
        Do("open Prompt", "wait 0.9", "click Prompt");
        Assert.True(Shown("Prompt"));
        Assert.Equal("* 1", Text("ShowNum"));
        Do("wait 0.1", "click Prompt");
        Assert.False(Shown("Prompt"));
        Assert.Equal(-1, PromptCtrl.GiftID);
        Do("open Prompt");
        Assert.Equal("", Text("ShowNum") + Text("Tips") + Text("Tips2"));
        Assert.DoesNotContain(Enumerable.Range(0, 14), i => Shown("Icon" + i));
    }

    [Theory]
    [InlineData("GiftID", 4, 1, "Icon0", 56)]
    [InlineData("GiftID", 7, 1, "Icon1", 56)]
    [InlineData("GiftID", 8, 3, "Icon4", 56)]
    [InlineData("GiftID", 11, 1, "Icon11", 56)]
    [InlineData("AdvID", 0, 1, "Icon5", 20)]
    [InlineData("TipID", 1, 1, "Icon13", 47)]
    [InlineData("TipID", 3, 1, "Icon10", 55)]
    [InlineData("RoleID", 9, 1, "Icon7", 52)]
    public void EachRequestShowsItsIconAndText(string request, int id, int level, string icon, int row)
    {
        ChooseLVCtrl.CurrentLV = level;
        // The request is set by field name through reflection, so each row must name a public
        // static field of PromptCtrl. Icon8 is left out of the icon comparison. GiftID texts go to
        // Tips and the other requests to Tips2. The GiftID 11 row also saves Role8.
        typeof(PromptCtrl).GetField(request).SetValue(null, id);
        Do("open Prompt");
        Assert.Equal(new[] { icon }, Enumerable.Range(0, 14).Select(i => "Icon" + i).Where(Shown).Except(new[] { "Icon8" }));
        Assert.Equal(Row(row), request == "GiftID" ? Text("Tips") : Text("Tips2"));
        if (id == 11) Assert.Equal("1", PlayerPrefs.GetString("Role8"));
    }

    [Fact]
    public void TheLightTipOffersNoAdWithAdsOffOrAfterThreeAds()
    {
        // With three ads counted, the light tip hides Icon13 and shows Icon8 with its collecting
        // text. With Bo_Adv false, an ad request shows Row(19) without Icon5.
        GameManager.GoldAdCount = 3;
        PromptCtrl.TipID = 1;
        Do("open Prompt");
        Assert.False(Shown("Icon13"));
        Assert.True(Shown("Icon8"));
        Assert.Equal("需要更多的        ，可以在关卡中收集", Text("Tips2"));
        Do("close Prompt", "set GameManager.Bo_Adv false", "set PromptCtrl.AdvID 0", "open Prompt");
        Assert.Equal(Row(19), Text("Tips2"));
        Assert.False(Shown("Icon5"));
    }
}

public class MenuTests : GameTest
{
    [Fact]
    public void SavePointIsPlacedAboveThePlayer()
    {
        // The save point goes at the player's position plus (0, 1, 3): (2, 3, 0) gives (2, 4, 3).
        // With SavePointNum 0 the click creates nothing; with 1 it spends the point and closes the
        // menu.
        Obj("Player").transform.position = new Vector3(2, 3, 0);
        Do("open Menu", "click Bt_LSpoint");
        Assert.Null(Obj("LsSavePoint(Clone)"));
        Do("set GameData.SavePointNum 1", "click Bt_LSpoint");
        Assert.Equal("0", Text("Text_save"));
        Assert.Equal("(2.00, 4.00, 3.00)", Obj("LsSavePoint(Clone)").transform.position.ToString());
        Assert.True(Shown("LsSavePoint(Clone)"));
        Assert.False(Shown("Menu"));
    }

    [Fact]
    public void InPlotFromPlot8TheScrollSkipsThePlotAndUnlocks()
    {
        Obj("Player").transform.position = new Vector3(7, 0, 0);
        // In a plot from plot 8 with one scroll, both buttons show and Bt_LSpoint moves to x =
        // -1.75, where it sits at -0.4 when shown alone. Control2 and the menu's tk2dUIItem are
        // off.
        Do("set PlotManager.bo_Plot true", "set PlotManager.PlotID 8", "set GameData.SendNum 1", "open Menu");
        Assert.True(Shown("Bt_Send"));
        Assert.True(Shown("Bt_LSpoint"));
        Assert.Equal(-1.75f, Obj("Bt_LSpoint").transform.localPosition.x);
        Assert.Equal(Row(118), Text("MenuTip"));
        Assert.False(Shown("Control2"));
        Assert.False(Obj("Menu").GetComponent<tk2dUIItem>().enabled);
        // Control0 is switched off first, so its return shows the scroll restored it. The scroll
        // is spent, UnLockNum becomes 1, the plot ends and the player moves to x = 0.
        Do("active Control0 0", "click Bt_Send");
        Assert.Equal(0, GameData.SendNum);
        Assert.Equal(1, PlayerPrefs.GetInt("UnLockNum"));
        Assert.False(PlotManager.bo_Plot);
        Assert.True(Shown("Control0"));
        Assert.False(Shown("Menu"));
        Assert.Equal(0, Obj("Player").transform.position.x);
    }

    [Fact]
    public void OutOfPlotTheScrollNeedsTheLevelUnlocked()
    {
        PlayerPrefs.SetInt("UnLockNum", 1);
        // At level 2, UnLockNum 1 refuses the scroll and keeps the menu open. UnLockNum 2 spends
        // it, sets SaveID to 2 and closes the menu.
        Do("set PlotManager.PlotID 9", "set ChooseLVCtrl.CurrentLV 2", "set GameData.SendNum 1", "open Menu", "click Bt_Send");
        Assert.Equal(1, GameData.SendNum);
        Assert.True(Shown("Menu"));
        PlayerPrefs.SetInt("UnLockNum", 2);
        Do("click Bt_Send");
        Assert.Equal(0, GameData.SendNum);
        Assert.Equal(2, GameData.SaveID);
        Assert.False(Shown("Menu"));
    }

    [Fact]
    public void BeforePlot8OnlyTheSavePointIsOffered()
    {
        Do("set PlotManager.bo_Plot true", "set PlotManager.PlotID 7", "open Menu");
        Assert.False(Shown("Bt_Send"));
        Assert.Equal(-0.4f, Obj("Bt_LSpoint").transform.localPosition.x);
        Assert.Equal(Row(117), Text("MenuTip"));
    }

    [Fact]
    public void AnEngagedEnemyClosesTheMenuAndQuitGoesToTheLevelChoice()
    {
        // timeScale starts at 0 so the test can see the engaged enemy set it back to 1.
        Time.timeScale = 0;
        Do("open Menu", "engage 1");
        Assert.False(Shown("Menu"));
        Assert.Equal(1, Time.timeScale);
        Do("engage 0", "open Menu", "click Bt_Quit");
        Assert.Equal(GameManager.SceneName.ChooseLV, GameManager.CurrentScene);
        Assert.False(Shown("Adventure"));
        Assert.True(Shown("ChooseLV"));
    }
}

public class RewardTests : GameTest
{
    [Fact]
    public void ACodeGrantsItsRewardOncePerKind()
    {
        // The code grants 30 light and 5 scrolls and hides Bt_GetReward. Typing again before
        // closing throws. After reopening, a second code of the same kind is refused and adds no
        // light.
        Do("open Reward", "type AGUANG0042");
        Assert.True(Shown("Bt_GetReward"));
        Do("click Bt_GetReward");
        Assert.Equal(30, GameData.LightNum);
        Assert.Equal(5, GameData.SendNum);
        Assert.Equal("恭喜获得30x光元素，5x回城卷轴", Text("RewardTipText"));
        Assert.False(Shown("Bt_GetReward"));
        Assert.Throws<InvalidOperationException>(() => Do("type AGUANG0043"));
        Do("click Bt_RewardClose", "open Reward", "type AGUANG0043");
        Assert.Equal("请输入正确的兑换码", Text("RewardTipText"));
        Assert.Equal(30, GameData.LightNum);
    }

    [Theory]
    [InlineData("XGUANG0042")]
    [InlineData("AGUANG00420")]
    [InlineData("AGUANG0030")]
    [InlineData("AGUANG00x2")]
    public void AWrongCodeShowsTheErrorAndClearsTheField(string code)
    {
        // The cases change the first letter, add a digit, change the number and put a letter among
        // the digits. Each one shows the error, empties the InputField and keeps the claim button
        // hidden.
        Do("open Reward", "type " + code);
        Assert.True(Shown("RewardTipText"));
        Assert.Equal("请输入正确的兑换码", Text("RewardTipText"));
        Assert.Equal("", Obj("InputField").GetComponent<UnityEngine.UI.InputField>().text);
        Assert.False(Shown("Bt_GetReward"));
    }
}

public class ShareTests : GameTest
{
    [Fact]
    public void ShareSavesTheBlendedCaptureShowsItAndCleansUpOnClose()
    {
        Do("open Share");
        string file = Application.persistentDataPath + "/Screenshot" + ShareCtrl.OpenCount + ".png";
        byte[] png = File.ReadAllBytes(file);
        // Width and height are big-endian ints at bytes 16 and 20: the first IHDR fields after the
        // 8-byte signature and the chunk's length and type.
        int width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
        MemoryStream idat = new MemoryStream(), raw = new MemoryStream();
        // Each chunk holds a 4-byte length, a 4-byte type, its data and a 4-byte CRC, hence the
        // step of 12 plus the length. The IDAT data is joined and inflated as one zlib stream.
        for (int i = 8; i < png.Length; i += 12 + BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(i)))
        {
            if (Encoding.ASCII.GetString(png, i + 4, 4) == "IDAT") idat.Write(png, i + 8, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(i)));
        }
        idat.Position = 0;
        new ZLibStream(idat, CompressionMode.Decompress).CopyTo(raw);
        byte[] pixels = raw.ToArray();
        // Each row is one filter byte plus 4 bytes per pixel, so Pixel(1135, 639) starts at 639 ×
        // 4545 + 1 + 4540 = 2908796. The bytes are taken as-is, which equals pixel values for rows
        // stored with filter type 0.
        byte[] Pixel(int x, int row) => pixels.AsSpan(row * (1 + width * 4) + 1 + x * 4, 4).ToArray();

        Assert.Equal((1136, 640), (width, height));
        // Rows run top to bottom, so these checks bound a 200 × 100 block in the bottom-right
        // corner: x ≥ 936 and row ≥ 540 hold one colour, and column 935 and row 539 hold the
        // other.
        Assert.Equal(new byte[] { 153, 178, 204, 255 }, Pixel(1135, 639));
        Assert.Equal(new byte[] { 153, 178, 204, 255 }, Pixel(936, 540));
        Assert.Equal(new byte[] { 51, 102, 153, 255 }, Pixel(935, 639));
        Assert.Equal(new byte[] { 51, 102, 153, 255 }, Pixel(1135, 539));
        Assert.Equal(0.7f, Obj("ScreenShot").transform.localScale.x);
        Assert.True(Shown("Bt_share") && Shown("Bt_shareF") && Shown("Bt_close"));
        // The game stays paused while sharing; closing removes the capture and restores timeScale
        // 1.
        Assert.Equal(0, Time.timeScale);
        Do("click Bt_close");
        Assert.False(File.Exists(file));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Share"));
    }
}

public class ResultTests : GameTest
{
    [Fact]
    public void TheResultSavesProgressAndAFinishedLevelShowsItsPage()
    {
        // The stored CollectionNum1 of 5 is kept when this run collected 3, and later replaced by
        // 8. Map pieces and treasures are saved under their name plus 1, and both lists are
        // emptied.
        PlayerPrefs.SetInt("CollectionNum1", 5);
        GameData.LsLightNum = 3;
        GameData.LsMapPiece.Add("Map_2");
        GameData.LsTreasure.Add("Treasure_1");
        Do("open Statistical");
        Assert.Equal(5, PlayerPrefs.GetInt("CollectionNum1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Map_21"));
        Assert.Equal(1, PlayerPrefs.GetInt("Treasure_11"));
        Assert.Empty(GameData.LsMapPiece.Concat(GameData.LsTreasure));
        Assert.True(Shown("GameOver") && !Shown("GameQuit"));
        Assert.Equal("1", Text("GameOver_treasure"));
        Do("click Bt_ToQuit");
        Assert.True(Shown("GameQuit") && !Shown("GameOver"));
        Do("close Statistical", "set GameData.LsLightNum 8", "open Statistical", "click Bt_Continue");
        Assert.Equal(8, PlayerPrefs.GetInt("CollectionNum1"));
        Assert.False(Shown("Statistical"));
    }

    [Fact]
    public void ReviveByAdNeedsAdsAndARevivePointAndBringsThePlayerBack()
    {
        // With the player inactive and no revive point, the result hides Bt_adv and logs
        // showInsert(). With a revive point but Bo_Adv false, Bt_adv stays hidden.
        Do("active Player 0", "open Statistical");
        Assert.True(Shown("GameQuit"));
        Assert.False(Shown("Bt_adv"));
        Assert.True(Logged("showInsert()"));
        Do("close Statistical", "active Player 1", "enter Revive", "active Player 0", "set GameManager.Bo_Adv false", "open Statistical");
        Assert.False(Shown("Bt_adv"));
        // The player is moved past the revive point, so the ad revive's return of player and
        // camera to x = 10 is visible.
        Obj("Player").transform.position = new Vector3(30, 0, 0);
        Do("close Statistical", "set GameManager.Bo_Adv true", "open Statistical", "click Bt_adv");
        Assert.True(Shown("Player"));
        Assert.Equal(10, Obj("Player").transform.position.x);
        Assert.Equal(10, Obj("MainCamera").transform.position.x);
        Assert.False(Shown("Statistical"));
    }

    [Fact]
    public void BackClearsTheRevivePointAndAFreeReviveStartsOver()
    {
        Obj("Player").transform.position = new Vector3(30, 0, 0);
        // Without a revive point, the free revive puts the player at x = 0. Bt_Back clears
        // ResurrectPos.bo_Resurrect and returns to Adventure.
        Do("active Player 0", "open Statistical", "click Bt_Recurrect");
        Assert.Equal(0, Obj("Player").transform.position.x);
        Do("enter Revive", "active Player 0", "open Statistical", "click Bt_Back");
        Assert.False(ResurrectPos.bo_Resurrect);
        Assert.Equal(GameManager.SceneName.Adventure, GameManager.CurrentScene);
    }
}
