/// <summary>
/// SDK内の定数群
/// </summary>
public sealed class ObdetecSDKConstant
{
        /// <summary>
        /// QuestStatus : Start
        /// </summary>
        public static readonly string QUEST_STATUS_START = "a";
        /// <summary>
        /// QuestStatus : Finish
        /// </summary>
        public static readonly string QUEST_STATUS_FINISH = "c";
        /// <summary>
        /// QuestStatus : failure
        /// </summary>
        public static readonly string QUEST_STATUS_FAILURE = "f";
        /// <summary>
        /// QuestType : New
        /// </summary>
        public static readonly string QUEST_TYPE_NEW = "new";
        /// <summary>
        /// QuestType : Main
        /// </summary>
        public static readonly string QUEST_TYPE_MAIN = "main";
        /// <summary>
        /// QuestType : Sub
        /// </summary>
        public static readonly string QUEST_TYPE_SUB = "sub";
        /// <summary>
        /// Gender : Male
        /// </summary>
        public static readonly int GENDER_MALE = 1;
        /// <summary>
        /// Gender : Female
        /// </summary>
        public static readonly int GENDER_FEMALE = 2;
        /// <summary>
        /// Gender : Other
        /// </summary>
        public static readonly int GENDER_OTHER;
}
