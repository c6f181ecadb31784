// Stand-in for fo-dicom, which NuGet does not serve here: converts through dcmtk's and gdcm's tools.
using System.Diagnostics;
using System.IO;

namespace Dicom
{
    public record DicomFile(byte[] Bytes)
    {
        /// <summary>
        /// Reads the bytes without parsing them, so a file that is not DICOM still opens in this
        /// stub, unlike fo-dicom, which throws.
        /// </summary>
        public static DicomFile Open(string path) => new(File.ReadAllBytes(path));

        public void Save(string path) => File.WriteAllBytes(path, Bytes);
    }

    public record DicomTransferSyntax(string Tool, string Option)
    {
        public static readonly DicomTransferSyntax JPEGProcess14 = new("dcmcjpeg", "+el");
        public static readonly DicomTransferSyntax JPEG2000Lossless = new("gdcmconv", "--j2k");
    }
}

namespace Dicom.Imaging.Codec
{
    public static class DicomTranscoderExtensions
    {
        public static DicomFile ChangeTransferSyntax(this DicomFile file, DicomTransferSyntax syntax)
        {
            string input = Path.GetTempFileName(), output = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(input, file.Bytes);
                var tool = Process.Start(syntax.Tool, new[] { syntax.Option, input, output });
                tool.WaitForExit();
                if (tool.ExitCode != 0)
                    throw new IOException(syntax.Tool + " failed");
                return DicomFile.Open(output);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }
    }
}
