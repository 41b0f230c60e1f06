/// <summary>
/// Names six characters; team selection tile i gets value i.
/// </summary>
public enum Upgradetype
{
    Character1,
    Character2,
    Character3,
    Character4,
    Character5,
    Character6
}
