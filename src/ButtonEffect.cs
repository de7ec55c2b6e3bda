/// <summary>
/// Keeps all of ScaleBtnEffect's behaviour under its own name.
/// </summary>
public class ButtonEffect : ScaleBtnEffect {}
