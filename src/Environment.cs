/// <summary>
/// Names three level settings plus None, which takes the value three.
/// </summary>
public enum Environment {Desert, City, Forest, None}
