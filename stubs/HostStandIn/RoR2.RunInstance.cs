// Stand-in for the game's current run, which the generated-mission reroll checks (the run flow itself is the runtime part's).
namespace RoR2
{
    public partial class Run
    {
        public static Run instance { get; private set; }
    }
}
