/// <summary>
/// Keeps all of PBE's behaviour; the food items carry it.
/// </summary>
public class FBE : PBE {}
