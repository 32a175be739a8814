namespace EventExtensions
{
    /// <summary>
    /// Argument-less event handler used by the game's static events.
    /// </summary>
    public delegate void EventDelegate();
}
