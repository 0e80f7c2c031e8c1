/// <summary>
/// The match mode picked for the online game: 1 the timed match, 0 the survival match.
/// </summary>
public static class OnlineLoadingCommunicate {
    public static int mode;
}
