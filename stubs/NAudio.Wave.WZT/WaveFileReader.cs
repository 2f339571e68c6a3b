// Stand-in for the forked NAudio.Wave.WZT.WaveFileReader: it is NAudio.Core's own WaveFileReader.
namespace NAudio.Wave.WZT
{
    public class WaveFileReader : global::NAudio.Wave.WaveFileReader
    {
        public WaveFileReader(System.IO.Stream inputStream) : base(inputStream) { }
    }
}
