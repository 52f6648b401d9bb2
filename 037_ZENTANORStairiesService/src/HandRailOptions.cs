namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// None is 0, the default. Left, Right and All take 1, 2 and 3.
    /// </summary>
    public enum HandRailOptions {
        None=0, Left,Right,All
    };
}
