/// <summary>
/// The achievements the game reports; SocialController maps each to the platform's id.
/// </summary>
public enum EnumGameCenterAchievemnetId
{
    /// <summary>
    /// Values follow declaration order from 0, so Achievement_Star_Scan1 is 0 and
    /// Achievement_Star_Solar3 is 30; putting a new member anywhere but the end shifts the value of
    /// every member after it.
    /// </summary>
    Achievement_Star_Scan1,
    Achievement_Star_Scan2,
    Achievement_Star_Scan3,
    Achievement_Star_Scan4,
    Achievement_Star_Scan5,
    Achievement_Star_Lonely,
    Achievement_Complete_Zone1,
    Achievement_Complete_Zone2,
    Achievement_Complete_Zone3,
    Achievement_Complete_Zone4,
    Achievement_Complete_Zone5,
    /// <summary>
    /// Worked value: after five Scan members, Lonely and five Zone members,
    /// Achievement_Prop_Inspect1 to Achievement_Prop_Inspect4 are 11 to 14.
    /// </summary>
    Achievement_Prop_Inspect1,
    Achievement_Prop_Inspect2,
    Achievement_Prop_Inspect3,
    Achievement_Prop_Inspect4,
    Achievement_Sub_Mission1,
    Achievement_Sub_Mission2,
    Achievement_Sub_Mission3,
    Achievement_Sub_Mission4,
    Achievement_Star_Name1,
    Achievement_Star_Name2,
    Achievement_Star_Bad1,
    Achievement_Star_Bad2,
    Achievement_Star_Normal1,
    Achievement_Star_Normal2,
    Achievement_Star_Lisa1,
    Achievement_Star_Lisa2,
    Achievement_Star_Lisa3,
    Achievement_Star_Solar1,
    Achievement_Star_Solar2,
    Achievement_Star_Solar3
}
