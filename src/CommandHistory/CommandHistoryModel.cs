using System.Collections.Generic;

namespace CommandHistory
{
    public class CommandHistoryModel : ICommandHistoryModel
    {
        private readonly List<string> entries = new List<string>();

        // Index of the entry shown last; entries.Count means behind the newest.
        private int position;

        public void AddEntry(string entry)
        {
            entries.Add(entry);
            // Each new command starts the walk again from the newest entry.
            position = entries.Count;
        }

        public string GetPreviousEntry()
        {
            if (position > 0)
            {
                position--;
                return entries[position];
            }
            return null;
        }

        public string GetNextEntry()
        {
            if (position < entries.Count - 1)
            {
                position++;
                return entries[position];
            }
            position = entries.Count;
            return null;
        }
    }
}
