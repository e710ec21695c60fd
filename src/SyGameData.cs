/*
 * Static fields hold the game's running state, read and written directly by other classes and by
 * tests: reward and close counters, the offline wait, the wallet, missions, sign-in, level, gold
 * and the boss collection. The methods only update these fields, and each class's fields are
 * initialized in declaration order, which some starting values rely on.
 */
using System.Collections.Generic;
using System.Linq;

// The game's saved data, kept in memory with plain starting values.

public static class SyGameGetCostData
{
    public static int GetQiPanType = 0;
    public static int HongbaoNum = 10;
    public static int Max_close_red_fullscreen = 3;
    public static int MaxCloseNum = 2;
    /// <summary>
    /// Starts at 2 only because MaxCloseNum is declared above it; SetMaxCloseNum restores that
    /// value.
    /// </summary>
    public static int CloseNum = MaxCloseNum;

    public static void SetMaxCloseNum()
    {
        CloseNum = MaxCloseNum;
    }
}

public static class SyGameOfflineData
{
    public static int waitHongbaoTime = 0;
    public static int waitMaxHongbaoTime = 300;
}

public static class syGameWalletData
{
    public static float WalletNum = 0;
    public static List<KeyValuePair<string, float>> WalletRecord = new List<KeyValuePair<string, float>>();

    public static void addWalletData(string reason, float num)
    {
        WalletNum += num;
        // WalletNum stays the sum of the recorded amounts, since both change together here.
        WalletRecord.Add(new KeyValuePair<string, float>(reason, num));
    }
}

public static class SyGameMissonData
{
    public static Dictionary<string, int> MissonNum = new Dictionary<string, int>();
    public static List<string> CompleteMisson = new List<string>();

    public static void AddMissonNum(string name)
    {
        // A name not yet counted reads as 0, so the first call stores 1.
        MissonNum.TryGetValue(name, out int num);
        MissonNum[name] = num + 1;
    }

    public static void missonComplete(string name)
    {
        CompleteMisson.Add(name);
    }
}

public static class SyGameSigninData
{
    public static int SigninDay = 0;
    public static bool TodaySignin = false;

    public static void CompleteSignin()
    {
        SigninDay++;
        TodaySignin = true;
    }
}

public static class SyGameLevelData
{
    public static int NowLevel = 1;
    // Every BossZone-th level is a boss level.
    public static int BossZone = 10;
}

public static class SyGameBasicData
{
    public static int HighestLevel = 1;
    public static NumberClass GoldNum = NumberClass.Parse("0");
}

public class IllustratedData
{
    public float cash;
    // NowExp the boss's dividend needs.
    public int exp;
    public bool isUnLock;
}

public static class SyGameIllustratedData
{
    public static List<IllustratedData> IllustratedList = new List<IllustratedData>
    {
        new IllustratedData { cash = 2, exp = 20 },
        new IllustratedData { cash = 3, exp = 40 },
        new IllustratedData { cash = 5, exp = 70 },
        new IllustratedData { cash = 2, exp = 100 },
    };
    public static int NowExp = 0;
    public static int AddExpNum = 10;
    public static int MaxVideoNum = 10;
    /// <summary>
    /// Starts at 10, taken from MaxVideoNum declared above.
    /// </summary>
    public static int VideoNum = MaxVideoNum;
    public static float CashNum = 0;

    /// <summary>True while any boss is still locked.</summary>
    public static bool unLockAllBoss()
    {
        return IllustratedList.Exists(d => !d.isUnLock);
    }

    public static float allLock_CashNum()
    {
        // With all four bosses locked this is 2 + 3 + 5 + 2 = 12.
        return IllustratedList.Where(d => !d.isUnLock).Sum(d => d.cash);
    }

    public static void ComplateCashOut(int id)
    {
        // An id outside 0 to 3 throws; each call adds that boss's cash to CashNum.
        IllustratedList[id].isUnLock = true;
        CashNum += IllustratedList[id].cash;
    }
}
