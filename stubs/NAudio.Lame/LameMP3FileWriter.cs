// Stand-in for NAudio.Lame's LameMP3FileWriter: encodes 16-bit PCM to MP3 with Debian's libmp3lame through P/Invoke.
using System;
using System.IO;
using System.Runtime.InteropServices;
using NAudio.Wave;

namespace NAudio.Lame
{
    /// <summary>Write-only stream: PCM bytes in, MP3 bytes written to the output stream. Dispose to flush the last frames.</summary>
    public class LameMP3FileWriter : Stream
    {
        private const string Lib = "libmp3lame.so.0";
        private const int MODE_STEREO = 0;
        private const int MODE_MONO = 3;

        [DllImport(Lib)] private static extern IntPtr lame_init();
        [DllImport(Lib)] private static extern int lame_set_in_samplerate(IntPtr gfp, int rate);
        [DllImport(Lib)] private static extern int lame_set_out_samplerate(IntPtr gfp, int rate);
        [DllImport(Lib)] private static extern int lame_set_num_channels(IntPtr gfp, int channels);
        [DllImport(Lib)] private static extern int lame_set_mode(IntPtr gfp, int mode);
        [DllImport(Lib)] private static extern int lame_set_brate(IntPtr gfp, int kbps);
        [DllImport(Lib)] private static extern int lame_init_params(IntPtr gfp);
        [DllImport(Lib)] private static extern int lame_encode_buffer(IntPtr gfp, short[] left, short[] right, int samplesPerChannel, byte[] mp3buf, int mp3bufSize);
        [DllImport(Lib)] private static extern int lame_encode_buffer_interleaved(IntPtr gfp, short[] pcm, int samplesPerChannel, byte[] mp3buf, int mp3bufSize);
        [DllImport(Lib)] private static extern int lame_encode_flush(IntPtr gfp, byte[] mp3buf, int size);
        [DllImport(Lib)] private static extern int lame_close(IntPtr gfp);

        private readonly Stream mOut;
        private readonly int mChannels;
        private IntPtr mLame;
        private short[] mPcm = new short[0];
        private byte[] mMp3 = new byte[7200];
        private readonly byte[] mCarry = new byte[4];
        private int mCarryLen;

        /// <param name="bitRate">kbps</param>
        public LameMP3FileWriter(Stream outStream, WaveFormat format, int bitRate)
        {
            if (outStream == null)
                throw new ArgumentNullException("outStream");
            if (format.Encoding != WaveFormatEncoding.Pcm || format.BitsPerSample != 16 || format.Channels < 1 || format.Channels > 2)
                throw new ArgumentException("only 16-bit PCM, mono or stereo, can be encoded", "format");
            mOut = outStream;
            mChannels = format.Channels;

            mLame = lame_init();
            if (mLame == IntPtr.Zero)
                throw new InvalidOperationException("lame_init failed");
            lame_set_in_samplerate(mLame, format.SampleRate);
            lame_set_out_samplerate(mLame, format.SampleRate);
            lame_set_num_channels(mLame, mChannels);
            lame_set_mode(mLame, mChannels == 1 ? MODE_MONO : MODE_STEREO);
            lame_set_brate(mLame, bitRate);
            if (lame_init_params(mLame) < 0)
            {
                lame_close(mLame);
                mLame = IntPtr.Zero;
                throw new ArgumentException("libmp3lame refused " + format.SampleRate + " Hz, " + mChannels + " channel(s), " + bitRate + " kbps");
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (mLame == IntPtr.Zero)
                throw new ObjectDisposedException(GetType().Name);
            // Whole sample frames are encoded; bytes of an unfinished frame wait in mCarry for the next write.
            int blockAlign = 2 * mChannels;
            int frames = (mCarryLen + count) / blockAlign;
            int samples = frames * mChannels;
            if (mPcm.Length < samples)
                mPcm = new short[samples];
            int src = offset;
            int carried = 0;
            for (int i = 0; i < samples; i++)
            {
                int lo = carried < mCarryLen ? mCarry[carried++] : buffer[src++];
                int hi = carried < mCarryLen ? mCarry[carried++] : buffer[src++];
                mPcm[i] = (short)(lo | (hi << 8));
            }
            int keep = mCarryLen - carried;
            Buffer.BlockCopy(mCarry, carried, mCarry, 0, keep);
            Buffer.BlockCopy(buffer, src, mCarry, keep, offset + count - src);
            mCarryLen = keep + offset + count - src;
            if (frames > 0)
                Encode(frames);
        }

        private void Encode(int perChannel)
        {
            int need = perChannel * 5 / 4 + 7200;
            if (mMp3.Length < need)
                mMp3 = new byte[need];
            int n = mChannels == 1
                ? lame_encode_buffer(mLame, mPcm, mPcm, perChannel, mMp3, mMp3.Length)
                : lame_encode_buffer_interleaved(mLame, mPcm, perChannel, mMp3, mMp3.Length);
            if (n < 0)
                throw new IOException("libmp3lame encode error " + n);
            mOut.Write(mMp3, 0, n);
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return mLame != IntPtr.Zero; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        public override void Flush() { mOut.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }

        protected override void Dispose(bool disposing)
        {
            if (mLame != IntPtr.Zero)
            {
                try
                {
                    if (disposing)
                    {
                        int n = lame_encode_flush(mLame, mMp3, mMp3.Length);
                        if (n > 0)
                            mOut.Write(mMp3, 0, n);
                        mOut.Flush();
                    }
                }
                finally
                {
                    lame_close(mLame);
                    mLame = IntPtr.Zero;
                }
            }
            base.Dispose(disposing);
        }
    }
}
