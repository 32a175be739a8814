// Stand-in for the Prime31 Play Games plug-in (sign-in service): a leaderboard score (no member is read).
namespace Prime31
{
    public class GPGScore
    {
    }
}
