namespace EventExtensions
{
    public static class EventExtensions
    {
        /// <summary>
        /// Raises the event; an event with no listeners (null) does nothing.
        /// </summary>
        public static void Fire(this EventDelegate eventDelegate)
        {
            if (eventDelegate != null)
                eventDelegate();
        }
    }
}
