// The start: the host's part.
public static class Program
{
  public static void Main(string[] args) { }
}
