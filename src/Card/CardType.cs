namespace Card {
    /// <summary>
    /// 卡类型
    /// </summary>
    public enum CardType {
        /// <summary>
        /// 消耗者
        /// </summary>
        Consumer = 0,
        /// <summary>
        /// 导师
        /// </summary>
        Tutor = 1,
    }
}
