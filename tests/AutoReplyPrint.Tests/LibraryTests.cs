/*
 * Checks that the library's version call returns exactly one fixed string.
 */
using Xunit;

namespace autoreplyprint.cs.Tests
{

public class LibraryTests
{
  [Fact]
  public void VersionIsTheStandInsVersionString()
  {
    Assert.Equal("1.0.0 (stand-in)", AutoReplyPrint.CP_Library_Version());
  }
}
}
