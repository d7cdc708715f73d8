namespace Consumer {
    /// <summary>
    ///  消费者状态类型
    /// </summary>
    public enum ConsumerStateType {
        /// <summary>
        ///  默认 
        /// </summary>
        Default = 0,
        /// <summary>
        ///  开始
        /// </summary>
        Start = 1,
        /// <summary>
        ///  队列中
        /// </summary>
        Queue = 2,
        /// <summary>
        ///  弹出-前往-进入
        /// </summary>
        MoveEnter = 3,
        /// <summary>
        ///   健身
        /// </summary>
        Fitness = 4,
        /// <summary>
        ///  弹出-前往-离开
        /// </summary>
        MoveEnd = 5,
    }
}
