namespace Common
{
    /// <summary>
    /// Types shared by the entities.
    /// </summary>
    public static class GlobalEntities
    {
        /// <summary>
        /// Parameterless notice, raised as OptionTileSizeOnChanged and QuantityOnChanged.
        /// </summary>
        public delegate void MyEventHandler();
    }
}
