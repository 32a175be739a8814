/// <summary>
/// Screen shapes the layout tells apart: near 4:3, and everything wider.
/// </summary>
public enum ScreenAspect
{
    AR_43,
    AR_169
}
