namespace JigsawPro
{
    public enum GameMode
    {
        ColorBlock,
        Classic,
        CakeMode
    }

    /// <summary>
    /// The game's state, shared by the screens: each writes and reads the one instance.
    /// </summary>
    public class Config
    {
        public static Config sharedConfig = new Config();

        public GameMode GameMode;
        // Theme and level are counted from 1.
        public int CurrentTheme = 1;
        public int CurrentLevel = 1;
        public int NLevelsInTheme;
    }
}
