public static class HTTPServer
{
    // The game server's base address.
    public static string ServerUrl = "http://localhost:8080/";

    public static string GetUrl(int index)
    {
        return ServerUrl + "?index=" + index;
    }
}
