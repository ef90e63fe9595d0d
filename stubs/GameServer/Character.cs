// Stand-in for the game server (not the real one): a character, in memory.
namespace GameServer
{
    public class Character
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public PlayerClassType ClassType { get; set; }

        public int Sex { get; set; }

        public int HairNumber { get; set; }

        public int HairColor { get; set; }

        public int FaceNumber { get; set; }
    }
}
