/// <summary>
/// Exposes one mutable static long, ExistUsername, set to -1.
/// </summary>
public static class SignUpRetError
{
    public static long ExistUsername = -1;
};
