using Dicom;
using Dicom.Imaging.Codec;
using System;

namespace CompressToJPEG
{
    class Program
    {
        static void Main(string[] args)
        {

            String filePath = args[0];
            // Strips surrounding double quotes that may arrive with a quoted path.
            filePath = filePath.Trim(new char[] { '\"' });

            String transferSyntaxArg = args[1];

            // Opened outside the try, so a missing or unreadable file throws uncaught instead of
            // being printed.
            var dicomFile = DicomFile.Open(filePath);

            try
            {

                switch(transferSyntaxArg)
                {
                    case "JPEG14":
                        Console.WriteLine("Converting file to JPEG14");
                        dicomFile = dicomFile.ChangeTransferSyntax(DicomTransferSyntax.JPEGProcess14);
                        break;
                    case "JPEG2000":
                        dicomFile = dicomFile.ChangeTransferSyntax(DicomTransferSyntax.JPEG2000Lossless);
                        break;
                    default:
                        Console.WriteLine("Syntax not found");
                        break;
                }

                // Runs for every argument, including an unrecognised one, so the file is rewritten
                // in its current transfer syntax rather than left untouched.
                dicomFile.Save(filePath);
            }

            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return;
            }
        }

    }
}
