namespace DistortionMission{

    public enum ScreenViewEnum
    {
        Login,
        Hall,
        Story,
    }

    public enum WindowEnum
    {
        /// <summary>
        /// Explicit start at 100 keeps window ids numerically apart from ScreenViewEnum values;
        /// members after this one count up from it, so inserting or reordering entries shifts every
        /// later id.
        /// </summary>
        LoginWindow = 100,
        ListWindow,
        EventWindow,
        DecisionWindow,
        PropObjectWindow, //道具栏目
        StoryWindow,  //剧情
        HallMainWindow, //大厅主要窗口
        GeneralDialogWindow, // 对话框
        GameSettingWindow, // 设置
        PersonInfoWindow, // 玩家个人信息
        HallObjectWindow, // 物品单
        HallSkillWindow, // 技能单
        HallStoreWindow, // 商店单
        MenuWindow, // 菜单
        PurifyWindow, // 净化
        HallFriendWindow, // 好友
        StoryStartWindow, // 项目名(package,house,pier)
        ValueWindow, // 测试value的窗口
        RealNameAuthWindow, // 实名认证的窗口
        BulletinBoardWindow, // 公告栏窗口
        GuideWindow, // 指引
    }

    public enum StoryNameEnum
    {
        SpringHospital, // 春泽医院
        WaterManor,     // 水之庄
        CanyonBike,     // 谷地单车
    }

    /// <summary>
    /// Effects are kept by name and position, so renaming or reordering members changes which
    /// effect a stored reference selects.
    /// </summary>
    public enum EventEffectEnum
    {
        BgPicSwitch,   // 背景切换
        ToTheStory, //进入输入数据窗口和得到eventresult window, 可输出
        ToTheEnd,   // 跳转到最后事件
        UseForSeal,  // 用来判断哪个是上个时间封印的事件
        InitValue, // 基础值的初始化
        HidenValue, // 用于占位
        ExtSty, // 退出本轮剧情
        AtkToBoth, // 无核掌控者对决(给自己加、除，给对方加百分比)
        AtkToUser, // 有核掌控者对决(给自己加、除，给对方减百分比减百分比)
        GmInfoUpd,  // 更新玩家界面信息
        PassJdgSty, // 跳过其他表达界面
        RegScore,   // 注册分数排名
        RandAssign, // 随机赋值
        RandAssignNonRep, // 随机不重复赋值
        InitBattle, // 初始battle
        InitStory, // 初始剧情
        GetRand, // 取得随机值
        RegPreAtk,  // 注册普通攻击的核心
        RegPostAtk,  // 登记强化攻击的核心
    }

    public interface IEventEffect{
        /// <summary>
        /// The effect takes its arguments from inputArgs and writes any results into outputArgs,
        /// so the caller owns and supplies both lists.
        /// </summary>
        void executeEffect(System.Collections.Generic.List<string> outputArgs, System.Collections.Generic.List<string> inputArgs);
    }    

    public enum ValueDataEnum
    {
        UserInfo,       // 用户信息
        GameSetting,    // 设置值
        GameInfo,       // 游戏信息
        StoryInfo,      // 剧情信息
        AdvInfo,        // 物件信息  
        FriendInfo,     // 好友信息
    }

    public interface IValueData
    {
        // 初始化value情报
        void initValue();

        // 读value值
        ValueDataResult getValue(string propertyName);
        // 设置value值1
        void setValue(string propertyName, string newValue);
        // 设置value值2
        void setValue(string propertyName, System.Collections.Generic.List<string> newValue);
        // 新增
        void commitInsert();
        // 变更
        void commitChange();
        void getFetched();
    }

    /// <summary>
    /// Values are given explicitly; keep them fixed, since stored or compared results depend on the
    /// numbers, not the names.
    /// </summary>
    public enum ValueDataResultTypeEnum
    {
        stringId = 0, // 文本id
        numberString = 1, // 表示完全是数字
        pureString = 2, // 文本
    }

    public interface IDescGen{
        /// <summary>
        /// whichQueue defaults to 0, so callers that pass only descId always use the first queue.
        /// </summary>
        void getDescGen(int descId, int whichQueue = 0);
    }
}
