// Stand-in for the Unibill billing plug-in (billing service): the state reported when the biller is ready.
public enum UnibillState
{
    SUCCESS,
    SUCCESS_WITH_ERRORS,
    CRITICAL_ERROR,
}
