//成就管理
public static class AchievementManager
{
    //成就类型，对应AchievementData.Type
    public enum achievementType
    {
        //3星过关的关卡数
        starCount = 1,
        //登录天数
        loginCount = 2,
        //一击过关次数
        oneShotCount = 3,
        //失败次数
        loseCount = 4
    }
}
