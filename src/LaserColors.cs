/// <summary>
/// Five laser colours whose values index GamePRO's raySprites and colorButtons.
/// </summary>
public enum LaserColors {
    Color1 = 0,
    Color2 = 1,
    Color3 = 2,
    Color4 = 3,
    Color5 = 4,
}
