/*
 * Keeps persistent player state in PlayerPrefs keys and mirrors much of it in public static fields
 * that other code reads directly. Get methods read a key, use a default when it is missing,
 * usually store the result in the matching static field and return it; Set methods update the
 * field and the key together. The static fields hold only their initializers until DataInitial
 * loads them, and DataInitial also allocates TutorialStates, which the tutorial methods index
 * into. Set calls change PlayerPrefs in memory; SaveData writes them to storage.
 */
using System;
using UnityEngine;
///Main Data Store File///
///This File manipulate all Data In Game Include changes. Only this file can be saved and should be used like a library file.///
///////////////////////////
public class PlayerData : MonoBehaviour
{
    ///////TutorialLevelData//////
    static string Prefix_Tutorial = "Tutorial_";
    /// <summary>
    /// Indexed by tutorial type number; null until GetTutorialPassedState allocates one slot per
    /// value below TutorialType.Null_End.
    /// </summary>
    public static bool[] TutorialStates;
    ///////TutorialLevelData//////

    ///////MiniGameShowedTime//////
    static string MF_Tutorial_Time = "MF_Time";
    static string RS_Tutorial_Time = "RS_Time";
    static string STB_Tutorial_Time = "STB_Time";
    /// <summary>
    /// Counts start at 0 and are loaded only by GetMiniTutorialShowedTime.
    /// </summary>
    public static int MFShowedTime;
    public static int RSShowedTime;
    public static int STBShowedTime;
    ///////MiniGameShowedTime//////

    /////LevelPlayedData/////
    static string HasPlayedLevelMode = "LevelModePlayed";
    public static bool LevelModePlayed;
    /////LevelPlayedData/////

    /////SaleEndTime/////
    public static DateTime SaleEndDate;
    /// <summary>
    /// The six SaleEnd keys hold the sale end moment one field each; SaleEndDate caches the rebuilt
    /// value.
    /// </summary>
    public static string SaleEnd_Year = "SaleYear";
    static string SaleEnd_Month = "SaleMonth";
    static string SaleEnd_Day = "SaleDay";
    static string SaleEnd_Hour = "SaleHour";
    static string SaleEnd_Minute = "SaleMinute";
    static string SaleEnd_Second = "SaleSecond";
    public static bool SaleSellOut = false;
    /////SaleEndTime/////





    //LevelModeData
    public static int NextNotPlayedLevel;

    /////Platform/////
    public static bool ShouldRate = true;
    /// <summary>
    /// These start true, matching the default of 1 that the IfSound, IfMusic, IfNotify and IfSlide
    /// reads use for a missing key.
    /// </summary>
    public static bool SoundOn = true;
    public static bool MusicOn = true;
    public static bool NotifyOn = true;
    public static bool SlideOn = true;
    static string Rate = "ShouldRate";
    static string If_Sound_On = "IfSound";
    static string If_Music_On = "IfMusic";
    static string If_Notify_On = "IfNotify";
    static string If_Slide_On = "IfSlide";
    /////Platform/////
    
    /////PlayerData/////
    public static int PlayerLifes;
    /// <summary>
    /// Stored per-player values fall back to the matching Default_ key, which SetDefaultPlayerData
    /// seeds.
    /// </summary>
    public static int PlayerAddFive = 0;
    //AddFiveGifted
    public static bool AddFiveGifted = false;
    public static bool UpperLimitAvailable = false;
    public static int PlayerCard = 0;
    public static int PlayerStar = 0;
    /// <summary>
    /// Filled by GetDiamond from Platform.readCoins, with PlayerPrefs used only as a fallback.
    /// </summary>
    public static int PlayerDiamond;
    public static int AlreadyGiftDays = 0;
    static string Player_NextNotPlayed = "NextNotPlayed";
    static string Player_Life = "PlayerLifes";
    static string Player_Card = "PlayerCards";
    static string Player_AddFive = "PlayerAddFive";
    static string AddFive_Gifted = "AddFiveGifted";
    static string UpperLimit_Available = "UpperLimitAvailable";
    static string Prefix_Level_PlayerStars = "Level_Stars";
    static string Player_TotalStars = "PlayerStars";
    static string Prefix_Level_PlayerBest = "Level_HB";
    static string Prefix_Level_FirstPlayed = "Level_FP";
    static string Player_Diamond = "Diamond";
    static string March_PlayerBest = "MF_HistoryBest";
    static string Shoot_PlayerBest = "STB_HistoryBest";
    static string Already_GiftDays = "AlreadyGiftDays";
	
    static string Prefix_Area = "Area";
    static string Prefix_AreaUnlockType = "UnLockType_Area";
    static string Ball_Cloth = "BallCloth";
    static string Cloth_Available = "ClothAvailable";
    static string Sale_SellOut = "SaleSellOut";
    static string More_Game = "MoreGamePressed";
    static string First_In = "FirstIn";
    static string Finish_Ten = "FinishTen";
    static string LastFreeBall_Time = "LastFreeBall";
    static string Default_Life = "DefaultLife";
    static string Default_AddFive = "DefaultAddFive";
    static string Default_Card = "DefaultCards";
    static string Default_Stars = "DefaultStars";
    static string Default_Diamond = "DefaultDiamond";
    static string Last_Gift_Year = "GiftYear";
    static string Last_Gift_Month = "GiftMonth";
    static string Last_Gift_Day = "GiftDay";
    static string Current_Time = "CurrentTime";
    static string if_Reward_Get = "HasGetReward";
    public static int CurrentTime;
    public static bool HasGetReward = false;
    //Survive Reward
    static string Last_MF_Time = "MFRewardTime";
    static string Last_RS_Time = "RSRewardTime";
    static string Last_STB_Time = "STBRewardTime";
    /// <summary>
    /// Stored as strings because PlayerPrefs has no 64-bit integer setter; they are read back with
    /// long.Parse.
    /// </summary>
    public static long LastMFTime;
    public static long LastRSTime;
    public static long LastSTBTime;
    public static bool MoreGamePressed = false;
    /////PlayerData/////

    /////Data Default/////
    public static void DataInitial()
    {
        // Loads every cached static from PlayerPrefs, including the Platform coin read in
        // GetDiamond. GetFirstIn's result is discarded because it has no static field.
        GetFirstIn();
		GetUpperLimitAvailable();
		Level_GetLifes();
		Level_GetAddFive();
		GetAddFiveGifted();
		Level_GetCards();
		GetTotalStars();
		GetDiamond();
		GetAlreadyGiftDays();
		GetSaleEndTime();

        IfSound();
        IfMusic();
        IfNotify();
        IfSlide();
        GetCurrentTime();
        GetHasGetReward();
        GetShouldRate();
        GetSaleEndTime();
        GetSaleSellOut();
        GetTutorialPassedState();
        GetMiniTutorialShowedTime();
        GetLevelModePlayed();
        GetNextNotPlayed();
        GetLastMFTime();
        GetLastRSTime();
        GetLastSTBTime();
        GetMoreGamePressed();
    }
    /// <summary>
    /// PlayerPrefs.Save writes every pending Set to storage; none of the Set methods here call it
    /// themselves.
    /// </summary>
    public static void SaveData()
    {
        PlayerPrefs.Save();
    }
	
	/// <summary>
	/// Writes the cached add-five, upper-limit, card, diamond and star values and the four settings
	/// from the statics back into their keys, then saves. Values changed directly on those statics
	/// are stored this way too. Lives, tutorial and timer values are not part of this set.
	/// </summary>
	public static void EmergencySaveAll(){
		Level_SetAddFive(PlayerAddFive);
		SetUpperLimitAvailable(UpperLimitAvailable);
		Level_SetCards(PlayerCard);
		SetDiamond(PlayerDiamond);
		SetTotalStars(PlayerStar);
		
		SetSound(SoundOn);
		SetMusic(MusicOn);
		SetSlide(SlideOn);
		SetNotify(NotifyOn);
		
		SaveData();
	}
    /// <summary>
    /// Turns the four settings back on in the statics and keys without calling SaveData.
    /// </summary>
    public static void SettingReset()
    {
        SetSound(true);
        SetMusic(true);
        SetNotify(true);
        SetSlide(true);
    }
    /////Data Default/////

    ///////Data Explain///////
    //////Get Function/////
    //////Set FUnction/////
    //LevelMode//
    public static int GetNextNotPlayed()
    {
        // Defaults to 1 when the key is missing.
        return NextNotPlayedLevel = PlayerPrefs.GetInt(Player_NextNotPlayed, 1);
    }
    public static void SetNextNotPlayed(int Level)
    {
        NextNotPlayedLevel = Level;
        PlayerPrefs.SetInt(Player_NextNotPlayed, Level);
    }
    public static int Level_GetLifes()
    {
        // Uses a two-level default: a stored life count first, then the value under Default_Life,
        // then 0 from PlayerPrefs.GetInt. SetDefaultPlayerData does not seed Default_Life.
        return PlayerLifes = PlayerPrefs.GetInt(Player_Life, PlayerPrefs.GetInt(Default_Life));
    }
    public static void Level_SetLifes(int life)
    {
        PlayerLifes = life;
        PlayerPrefs.SetInt(Player_Life, life);
    }
    public static int Level_GetCards()
    {
        // Same chain: saved count, then Default_Card, then 0.
        return PlayerCard = PlayerPrefs.GetInt(Player_Card, PlayerPrefs.GetInt(Default_Card));
    }
    public static void Level_SetCards(int card)
    {
        PlayerCard = card;
        PlayerPrefs.SetInt(Player_Card, card);
    }
    public static int Level_GetAddFive()
    {
        // Same chain, using Default_AddFive.
        return PlayerAddFive = PlayerPrefs.GetInt(Player_AddFive, PlayerPrefs.GetInt(Default_AddFive));
    }
    public static void Level_SetAddFive(int AddFive)
    {
        PlayerAddFive = AddFive;
        PlayerPrefs.SetInt(Player_AddFive, AddFive);
    }
    public static bool GetAddFiveGifted()
    {
        // Only a stored 1 reads as true, so a missing key gives false.
        return AddFiveGifted = IntToBool(PlayerPrefs.GetInt(AddFive_Gifted, 0));
    }
    public static void SetAddFiveGifted(bool b)
    {
        AddFiveGifted = b;
        if (b)
        {
            PlayerPrefs.SetInt(AddFive_Gifted, 1);
        }
        else
        {
            PlayerPrefs.SetInt(AddFive_Gifted, 0);
        }
    }
    public static bool GetUpperLimitAvailable()
    {
        return UpperLimitAvailable = IntToBool(PlayerPrefs.GetInt(UpperLimit_Available, 0));
    }
    public static void SetUpperLimitAvailable(bool b)
    {
        UpperLimitAvailable = b;
        if (b)
        {
            PlayerPrefs.SetInt(UpperLimit_Available, 1);
        }
        else
        {
            PlayerPrefs.SetInt(UpperLimit_Available, 0);
        }
    }
    public static int Level_GetStars(int levelnumber)
    {
        // Uses a per-level key; e.g. level 3 reads Level_Stars3, and a level never set gives 0.
        string Key = Prefix_Level_PlayerStars + levelnumber.ToString();
        return PlayerPrefs.GetInt(Key, 0);
    }
    public static void Level_SetStars(int level, int stars)
    {
        string Key = Prefix_Level_PlayerStars + level.ToString();
        PlayerPrefs.SetInt(Key, stars);
    }
    public static int GetTotalStars()
    {
        // Same chain via Default_Stars. This value is kept apart from the per-level star keys, and
        // nothing here sums them.
        return PlayerStar = PlayerPrefs.GetInt(Player_TotalStars, PlayerPrefs.GetInt(Default_Stars));
    }
    public static void SetTotalStars(int star)
    {
        PlayerStar = star;
        PlayerPrefs.SetInt(Player_TotalStars, star);
    }
    public static float Level_GetBest(int levelnumber)
    {
        string Key = Prefix_Level_PlayerBest + levelnumber.ToString();
        return PlayerPrefs.GetFloat(Key, 0);
    }
    public static void Level_SetBest(int level, float best)
    {
        string Key = Prefix_Level_PlayerBest + level.ToString();
        PlayerPrefs.SetFloat(Key, best);
    }
    public static bool Level_GetFirstPlay(int levelnumber)
    {
        string Key = Prefix_Level_FirstPlayed + levelnumber.ToString();
        // A missing key reads as 1, so every level counts as a first play until Level_SetFirstPlay
        // stores false for it.
        return IntToBool(PlayerPrefs.GetInt(Key, 1));
    }
    public static void Level_SetFirstPlay(int level, bool b)
    {
        string Key = Prefix_Level_FirstPlayed + level.ToString();
        if (b)
        {
            PlayerPrefs.SetInt(Key, 1);
        }
        else
        {
            PlayerPrefs.SetInt(Key, 0);
        }
    }
    public static int GetDiamond()
    {
        // Platform.readCoins is tried first. Any negative result sends the read to the Diamond
        // key, then to Default_Diamond, then to 0.
        PlayerDiamond = Platform.readCoins();
        if (PlayerDiamond < 0)
        {
            PlayerDiamond = PlayerPrefs.GetInt(Player_Diamond, PlayerPrefs.GetInt(Default_Diamond));
        }
        return PlayerDiamond;
    }
    public static void SetDiamond(int Diamond)
    {
        PlayerDiamond = Diamond;
        // The PlayerPrefs copy is written only when Platform.saveCoins returns false, so after a
        // successful platform save the local key can still hold an older count.
        if (!Platform.saveCoins(Diamond))
        {
            PlayerPrefs.SetInt(Player_Diamond, Diamond);
        }
    }
    public static float MF_GetBest()
    {
        return PlayerPrefs.GetFloat(March_PlayerBest, 0);
    }
    public static void MF_SetBest(float best)
    {
        PlayerPrefs.SetFloat(March_PlayerBest, best);
    }
    public static int STB_GetBest()
    {
        return PlayerPrefs.GetInt(Shoot_PlayerBest, 0);
    }
    public static void STB_SetBest(int best)
    {
        PlayerPrefs.SetInt(Shoot_PlayerBest, best);
    }
    public static DateTime GetLastGiftTime()
    {
        // Each part defaults to 1, so with nothing stored the result equals DateTime.MinValue;
        // stored parts that do not form a real day make the constructor throw
        // ArgumentOutOfRangeException.
        int year = PlayerPrefs.GetInt(Last_Gift_Year, 1);
        int month = PlayerPrefs.GetInt(Last_Gift_Month, 1);
        int day = PlayerPrefs.GetInt(Last_Gift_Day, 1);
        return new DateTime(year, month, day);
    }
    public static void SetLastGiftTime(int Year, int Month, int Day)
    {
        // Parts are stored without checking, which leaves validation to GetLastGiftTime's
        // constructor.
        PlayerPrefs.SetInt(Last_Gift_Year, Year);
        PlayerPrefs.SetInt(Last_Gift_Month, Month);
        PlayerPrefs.SetInt(Last_Gift_Day, Day);
    }
    public static long GetLastMFTime()
    {
        // A missing key parses as 0; stored text that is not an integer makes long.Parse throw
        // FormatException.
        return LastMFTime = long.Parse(PlayerPrefs.GetString(Last_MF_Time, "0"));
    }
    public static void SetLastMFTime(long time)
    {
        LastMFTime = time;
        PlayerPrefs.SetString(Last_MF_Time, time.ToString());
    }
    public static long GetLastRSTime()
    {
        return LastRSTime = long.Parse(PlayerPrefs.GetString(Last_RS_Time, "0"));
    }
    public static void SetLastRSTime(long time)
    {
        LastRSTime = time;
        PlayerPrefs.SetString(Last_RS_Time, time.ToString());
    }
    public static long GetLastSTBTime()
    {
        return LastSTBTime = long.Parse(PlayerPrefs.GetString(Last_STB_Time, "0"));
    }
    public static void SetLastSTBTime(long time)
    {
        LastSTBTime = time;
        PlayerPrefs.SetString(Last_STB_Time,time.ToString());
    }
    //ISSALE
    public static DateTime GetSaleEndTime()
    {
        // Each missing part falls back to the matching part of now plus two days, computed on
        // every call, so with no keys stored the end keeps moving forward. If only some parts are
        // stored, the result mixes saved and fresh parts, and DateTime throws when they do not
        // form a real moment.
        DateTime def = DateTime.Now.AddDays(2);
        int year = PlayerPrefs.GetInt(SaleEnd_Year, def.Year);
        int month = PlayerPrefs.GetInt(SaleEnd_Month, def.Month);
        int day = PlayerPrefs.GetInt(SaleEnd_Day, def.Day);
        int hour = PlayerPrefs.GetInt(SaleEnd_Hour, def.Hour);
        int minute = PlayerPrefs.GetInt(SaleEnd_Minute, def.Minute);
        int second = PlayerPrefs.GetInt(SaleEnd_Second, def.Second);
        return SaleEndDate = new DateTime(year, month, day, hour, minute, second);
    }
    public static void SetSaleEndTime(int year, int month, int day, int hour, int minute, int second)
    {
        PlayerPrefs.SetInt(SaleEnd_Year, year);
        PlayerPrefs.SetInt(SaleEnd_Month, month);
        PlayerPrefs.SetInt(SaleEnd_Day, day);
        PlayerPrefs.SetInt(SaleEnd_Hour, hour);
        PlayerPrefs.SetInt(SaleEnd_Minute, minute);
        PlayerPrefs.SetInt(SaleEnd_Second, second);
        // Built after the six writes, so an invalid combination throws only once the keys are
        // already stored.
        SaleEndDate = new DateTime(year, month, day, hour, minute, second);
    }
    public static bool GetSaleSellOut()
    {
        return SaleSellOut = IntToBool(PlayerPrefs.GetInt(Sale_SellOut, 0));
    }
    public static void SetSaleSellOut(bool b)
    {
        SaleSellOut = b;
        if (b)
        {
            PlayerPrefs.SetInt(Sale_SellOut, 1);
        }
        else
        {
            PlayerPrefs.SetInt(Sale_SellOut, 0);
        }
    }
    public static int GetAlreadyGiftDays()
    {
        return AlreadyGiftDays = PlayerPrefs.GetInt(Already_GiftDays, 0);
    }
    public static void SetAlreadyGiftDays(int already)
    {
        AlreadyGiftDays = already;
        PlayerPrefs.SetInt(Already_GiftDays, already);
    }
    public static bool GetAvailableOfArea(int AreaNumber)
    {
        // The key is Area plus the number, e.g. Area2; unset areas read as false.
        string Key = Prefix_Area + AreaNumber.ToString();
        return IntToBool(PlayerPrefs.GetInt(Key, 0));
    }
    public static void SetAvailableOfArea(int AreaNumber, bool Available)
    {
        string Key = Prefix_Area + AreaNumber.ToString();
        PlayerPrefs.SetInt(Key, BoolToInt(Available));
    }
    /// <summary>
    /// Reads back the IfUseDiamond flag that SetAreaUnlockType stores as 1 or 0.
    /// </summary>
    public static bool GetAreaUnLockType(int AreaNumber)
    {
        string key = Prefix_AreaUnlockType + AreaNumber.ToString();
        return IntToBool(PlayerPrefs.GetInt(key, 0));
    }
    public static void SetAreaUnlockType(int AreaNumber, bool IfUseDiamond)
    {
        string key = Prefix_AreaUnlockType + AreaNumber.ToString();
        PlayerPrefs.SetInt(key, BoolToInt(IfUseDiamond));
    }
    public static int GetBallCloth()
    {
        return PlayerPrefs.GetInt(Ball_Cloth, 0);
    }
    public static void SetBallCloth(int ClothIndex)
    {
        PlayerPrefs.SetInt(Ball_Cloth, ClothIndex);
    }
    public static int[] GetAvailableCloth()
    {
        // One digit per cloth; with nothing stored, "10000" gives {1,0,0,0,0}. A non-digit
        // character makes int.Parse throw, and an empty stored string gives an empty array.
        string stored = PlayerPrefs.GetString(Cloth_Available, "10000");
        int[] flags = new int[stored.Length];
        for (int i = 0; i < flags.Length; i++)
        {
            flags[i] = int.Parse(stored[i].ToString());
        }
        return flags;
    }
    public static void SetAvailableCloth(string avail)
    {
        PlayerPrefs.SetString(Cloth_Available, avail);
    }
    public static int GetCurrentTime()
    {
        return CurrentTime = PlayerPrefs.GetInt(Current_Time, 20141210);
    }
    public static void SetCurrentTime(int Nowtime)
    {
        CurrentTime = Nowtime;
        PlayerPrefs.SetInt(Current_Time, CurrentTime);
    }
    public static long GetLastFreeBallTime()
    {
        // Unlike the other timers, this value has no static cache and is parsed on every call.
        return long.Parse(PlayerPrefs.GetString(LastFreeBall_Time, "0"));
    }
    public static void SetLastFreeBallTime(long time)
    {
        PlayerPrefs.SetString(LastFreeBall_Time, time.ToString());
    }
    public static bool GetHasGetReward()
    {
        return HasGetReward = IntToBool(PlayerPrefs.GetInt(if_Reward_Get, 0));
    }
    public static void SetHasGetReward(bool b)
    {
        HasGetReward = b;
        if (b)
        {
            PlayerPrefs.SetInt(if_Reward_Get, 1);
        }
        else
        {
            PlayerPrefs.SetInt(if_Reward_Get, 0);
        }
    }
    public static bool GetLevelModePlayed()
    {
        return LevelModePlayed = IntToBool(PlayerPrefs.GetInt(HasPlayedLevelMode, 0));
    }
    public static void SetLevelModePlayed(bool b)
    {
        LevelModePlayed = b;
        if (b)
        {
            PlayerPrefs.SetInt(HasPlayedLevelMode, 1);
        }
        else
        {
            PlayerPrefs.SetInt(HasPlayedLevelMode, 0);
        }
    }
    public static bool GetShouldRate()
    {
        return ShouldRate = IntToBool(PlayerPrefs.GetInt(Rate, 1));
    }
    public static void SetShouldRate(bool b)
    {
        ShouldRate = b;
        if (b)
        {
            PlayerPrefs.SetInt(Rate, 1);
        }
        else
        {
            PlayerPrefs.SetInt(Rate, 0);
        }

    }
    public static bool GetFirstIn()
    {
        // Reads true until SetFirstIn(false) stores 0.
        return IntToBool(PlayerPrefs.GetInt(First_In, 1));
    }
    public static void SetFirstIn(bool b)
    {
        if (b)
        {
            PlayerPrefs.SetInt(First_In, 1);
        }
        else
        {
            PlayerPrefs.SetInt(First_In, 0);
        }
    }
    public static bool GetFinishTen()
    {
        // Defaults to false, unlike GetFirstIn.
        return IntToBool(PlayerPrefs.GetInt(Finish_Ten, 0));
    }
    public static void SetFinishTen(bool b)
    {
        if (b)
        {
            PlayerPrefs.SetInt(Finish_Ten, 1);
        }
        else
        {
            PlayerPrefs.SetInt(Finish_Ten, 0);
        }
    }
    public static bool GetMoreGamePressed()
    {
        return MoreGamePressed = IntToBool(PlayerPrefs.GetInt(More_Game, 0));
    }
    public static void SetMoreGamePressed(bool b)
    {
        MoreGamePressed = b;
        if (b)
        {
            PlayerPrefs.SetInt(More_Game, 1);
        }
        else
        {
            PlayerPrefs.SetInt(More_Game, 0);
        }
    }
    public static bool IfSound()
    {
        return SoundOn = IntToBool(PlayerPrefs.GetInt(If_Sound_On, 1));
    }
    public static bool IfMusic()
    {
        return MusicOn = IntToBool(PlayerPrefs.GetInt(If_Music_On, 1));
    }
    public static bool IfNotify()
    {
        return NotifyOn = IntToBool(PlayerPrefs.GetInt(If_Notify_On, 1));
    }
    public static bool IfSlide()
    {
        return SlideOn = IntToBool(PlayerPrefs.GetInt(If_Slide_On, 1));
    }
    public static bool IntToBool(int r)
    {
        // Only exactly 1 maps to true; 0, 2 or -1 all give false.
        if (r == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public static void SetSound(bool b)
    {
        // The settings setters follow the same pattern: cache first, then 1 or 0 into the key.
        SoundOn = b;
        if (b)
        {
            PlayerPrefs.SetInt(If_Sound_On, 1);
        }
        else
        {
            PlayerPrefs.SetInt(If_Sound_On, 0);
        }
    }
    public static void SetMusic(bool b)
    {
        MusicOn = b;
        if (b)
        {
            PlayerPrefs.SetInt(If_Music_On, 1);
        }
        else
        {
            PlayerPrefs.SetInt(If_Music_On, 0);
        }
    }
    public static void SetNotify(bool b)
    {
        NotifyOn = b;
        if (b)
        {
            PlayerPrefs.SetInt(If_Notify_On, 1);
        }
        else
        {
            PlayerPrefs.SetInt(If_Notify_On, 0);
        }
    }
    public static void SetSlide(bool b)
    {
        SlideOn = b;
        if (b)
        {
            PlayerPrefs.SetInt(If_Slide_On, 1);
        }
        else
        {
            PlayerPrefs.SetInt(If_Slide_On, 0);
        }
    }
    public static bool HasPassedTutorial(int TutorialType)
    {
        string key = Prefix_Tutorial + TutorialType.ToString();
        // Key example: type 2 reads Tutorial_2. Throws NullReferenceException before
        // GetTutorialPassedState has run, and IndexOutOfRangeException for a type at or past
        // Null_End.
        return TutorialStates[TutorialType] = IntToBool(PlayerPrefs.GetInt(key, 0));
    }
    public static void SetTutorialPassedState(int TutorialType, bool b)
    {
        string key = Prefix_Tutorial + TutorialType.ToString();
        if (b)
        {
            PlayerPrefs.SetInt(key, 1);
        }
        else
        {
            PlayerPrefs.SetInt(key, 0);
        }
        // The cache is updated after the key, so an out-of-range type leaves the key written and
        // then throws here.
        TutorialStates[TutorialType] = b;
    }
    public static void GetTutorialPassedState()
    {
        // Reallocating drops earlier cached states; the loop then refills every slot from
        // PlayerPrefs.
        TutorialStates = new bool[(int)TutorialType.Null_End];
        for (int i = 0; i < (int)TutorialType.Null_End; i++)
        {
            HasPassedTutorial(i);
        }
    }
    public static void GetMiniTutorialShowedTime()
    {
        GetMFTutorialTime();
        GetRSTutorialTime();
        GetSTBTutorialTime();
    }
    public static int GetMFTutorialTime()
    {
        return MFShowedTime = PlayerPrefs.GetInt(MF_Tutorial_Time, 0);
    }
    public static int GetRSTutorialTime()
    {
        return RSShowedTime = PlayerPrefs.GetInt(RS_Tutorial_Time, 0);
    }
    public static int GetSTBTutorialTime()
    {
        return STBShowedTime = PlayerPrefs.GetInt(STB_Tutorial_Time, 0);
    }
    /// <summary>
    /// Increments the cached count. If GetMiniTutorialShowedTime has not loaded it first, the
    /// stored count is replaced by 1, counted from the field's initial 0.
    /// </summary>
    public static void AddMFTutorialTime()
    {
        MFShowedTime++;
        PlayerPrefs.SetInt(MF_Tutorial_Time, MFShowedTime);
    }
    public static void AddRSTutorialTime()
    {
        RSShowedTime++;
        PlayerPrefs.SetInt(RS_Tutorial_Time, RSShowedTime);
    }
    public static void AddSTBTutorialTime()
    {
        STBShowedTime++;
        PlayerPrefs.SetInt(STB_Tutorial_Time, STBShowedTime);
    }
    public static void SetDefaultPlayerData(int AddFive, int Star, int Card, int Diamond)
    {
        // Each default is written only if its key is absent, so the first value stored for a
        // default stays and later calls cannot replace it.
        if (!PlayerPrefs.HasKey(Default_AddFive))
        {
            PlayerPrefs.SetInt(Default_AddFive, AddFive);
        }
        if (!PlayerPrefs.HasKey(Default_Stars))
        {
            PlayerPrefs.SetInt(Default_Stars, Star);
        }
        if (!PlayerPrefs.HasKey(Default_Card))
        {
            PlayerPrefs.SetInt(Default_Card, Card);
        }
        if (!PlayerPrefs.HasKey(Default_Diamond))
        {
            PlayerPrefs.SetInt(Default_Diamond, Diamond);
        }
    }
    public static int BoolToInt(bool b)
    {
        // Inverse of IntToBool for the values it accepts: true gives 1, false gives 0.
        if (b)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
