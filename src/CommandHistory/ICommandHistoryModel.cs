namespace CommandHistory
{
    /// <summary>
    /// The commands sent from the console, walked from the newest back to the oldest and forward
    /// again.
    /// </summary>
    public interface ICommandHistoryModel
    {
        void AddEntry(string entry);

        /// <summary>
        /// The next older entry, or null past the oldest.
        /// </summary>
        string GetPreviousEntry();

        /// <summary>
        /// The next newer entry, or null past the newest.
        /// </summary>
        string GetNextEntry();
    }
}
