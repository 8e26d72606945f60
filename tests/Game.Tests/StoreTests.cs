/*
 * Checks the slot store's defaults on empty reads, slot writes and null clears, the master slot's
 * UserID, XMap's indexer returning a default on a miss, and item config lookup from the shipped
 * data.
 */
using Xunit;

public class StoreTests
{
    [Fact]
    public void SlotStoreRules()
    {
        // A fresh store reads as defaults, a zeroed struct and an empty dictionary, rather than
        // null.
        PlayerData data = new PlayerData();
        Assert.Equal(0, data.GetData<CMD_G_ItemData>(DATATYPE.PACKAGE).iID);
        Assert.Empty(data.GetDict(DATATYPE.PACKAGE));
        Assert.False(data.hasData(DATATYPE.PACKAGE));

        data[DATATYPE.PACKAGE, 3] = new CMD_G_ItemData { iIndex = 3, iID = 1001, iCount = 2 };
        Assert.True(data.hasData(DATATYPE.PACKAGE));
        Assert.True(data.hasData(DATATYPE.PACKAGE, 3));
        Assert.False(data.hasData(DATATYPE.PACKAGE, 4));
        Assert.Equal(2, data.GetData<CMD_G_ItemData>(DATATYPE.PACKAGE, 3).iCount);
        Assert.Equal(0, data.GetData<CMD_G_ItemData>(DATATYPE.PACKAGE, 4).iCount);
        Assert.Single(data.GetDict(DATATYPE.PACKAGE));

        // Null removes the slot; with slot 3 gone the store is empty, so the store-wide hasData is
        // false as well.
        data[DATATYPE.PACKAGE, 3] = null;
        Assert.False(data.hasData(DATATYPE.PACKAGE, 3));
        Assert.False(data.hasData(DATATYPE.PACKAGE));

        data[(int)PQT_Data.Master] = new CMD_G_MasterData { dwUserID = 77 };
        Assert.Equal(77u, data.UserID);
        data[(int)PQT_Data.Master] = null;
        Assert.Equal(0u, data.UserID);

        XMap<int, int> counts = new XMap<int, int>();
        // A missing key reads as 0, so ++ stores 1 instead of throwing.
        counts[5]++;
        Assert.Equal(1, counts[5]);
        Assert.Equal(0, counts[6]);
    }

    [Fact]
    public void ConfigLookupFromShippedFile()
    {
        G_ItemBase item = new G_ItemBase();
        Assert.True(ScriptInfo.GetItemBase(1001, ref item));
        Assert.Equal("铁剑", Converter.Bytes2String(item.szName));

        G_ItemBase missing = new G_ItemBase();
        Assert.False(ScriptInfo.GetItemBase(999999, ref missing));
        Assert.Equal(0, missing.iID);
    }
}
