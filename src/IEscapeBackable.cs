/// <summary>
/// Something the Back key can close. EscapeButtonHandler calls the newest registered one.
/// </summary>
public interface IEscapeBackable
{
    void EscapeButtonAction();
}
