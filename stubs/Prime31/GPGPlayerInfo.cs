// Stand-in for the Prime31 Play Games plug-in (sign-in service): the signed-in player.
namespace Prime31
{
    public class GPGPlayerInfo
    {
        public string name;
    }
}
