/*
 * Small enums: friend-list item kinds, an API id and a logic API instance id, the last two
 * explicitly numbered.
 */
namespace DistortionMission
{
    public enum FriendItemTypeEnum
    {
        friend,         // 好友
        search,         // 搜索结果
        apply,          // 好友请求
        alreadySearch,  // 已发过请求的搜索结果
    }

    public enum ApiEnum
    {
        friend = 2,     // 好友
    }

    public enum LogicApiInstEnum
    {
        HallApiModel = 1,   // 大厅
    }
}
