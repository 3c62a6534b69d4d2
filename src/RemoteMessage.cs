/// <summary>
/// A byte-sized message kind whose only value, Invalid, is 0.
/// </summary>
public enum RemoteMessage : byte
{
    Invalid
}
