/*
 * Checks that ResourceImages yields a 16-pixel-wide icon and two streams of the expected length.
 */
using Xunit;

public class ResourceImagesTests
{
    [Fact]
    public void IconAndStreamsLoad()
    {
        Assert.Equal(16, ResourceImages.GetIconResource().Width);
        // silence.wav, the placeholder sound, is 1644 bytes.
        Assert.Equal(1644, ResourceImages.GetStreamResource().Length);
        Assert.Equal(1644, ResourceImages.GetStreamResourceAlt().Length);
    }
}
