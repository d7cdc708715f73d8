/// <summary>
/// Arguments for UICommonPopWindow.Open; a message of "input" selects input mode.
/// </summary>
public class UICommonPopWindowInfo
{
    public string title;
    public string message;
    public string textBtnName_Ok;
    public string textBtnName_Cancel;
    public Handler callBack;
}
