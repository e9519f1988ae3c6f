namespace Sellerix.Types.Structs
{
    /// <summary>
    /// A reference to an image by its id; its text form is the id.
    /// </summary>
    public struct ImageType
    {
        public int ImageId { get; }

        public ImageType(int imageId)
        {
            ImageId = imageId;
        }

        public ImageType(string value)
        {
            ImageId = int.Parse(value);
        }

        public override string ToString() => ImageId.ToString();
    }
}
