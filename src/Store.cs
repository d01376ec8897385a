using System;
using System.IO;
using BepInEx;
using Newtonsoft.Json;

namespace KittyTarot
{
    /// <summary>
    /// The table, kept in the BepInEx config folder, so that a second reading opens on a table already set and a reopened window shows what it was left on.
    /// </summary>
    internal sealed class Store
    {
        public string FilePath { get; } = Path.Combine(Paths.ConfigPath, "KittyTarot.json");

        public Reading.Saved Saved;

        public void Load()
        {
            if (!File.Exists(FilePath)) return;
            try
            {
                Saved = JsonConvert.DeserializeObject<StoreFile>(File.ReadAllText(FilePath))?.Table;
            }
            catch (Exception caught)
            {
                string moved = FilePath + ".bad";
                Plugin.Log.LogError($"Couldn't read {FilePath}, so it was copied to {moved}: {caught.Message}");
                try { File.Copy(FilePath, moved, true); } catch (Exception lost) { Plugin.Log.LogError(lost); }
            }
        }

        /// <remarks>Written to a file beside the old one first, so that a save cut off halfway never replaces a table that was fine.</remarks>
        public void Save(Reading reading)
        {
            try
            {
                StoreFile file = new StoreFile { Table = reading.Save() };
                string temp = FilePath + ".tmp";
                File.WriteAllText(temp, JsonConvert.SerializeObject(file, Formatting.Indented));
                if (File.Exists(FilePath)) File.Delete(FilePath);
                File.Move(temp, FilePath);
            }
            catch (Exception caught)
            {
                Plugin.Log.LogError($"Couldn't save to {FilePath}: {caught}");
            }
        }

        private sealed class StoreFile
        {
            public int Version = 1;
            public Reading.Saved Table;
        }
    }
}
