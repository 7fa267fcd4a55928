/*
 * Counts and copies the streams that FileStreams exposes for a file path, and turns a byte count
 * into a size label from resources. CopyStream walks each source stream, adds a stream with the
 * same name on the destination and copies its bytes in 1024-byte chunks. FormatSize divides by the
 * largest unit the size reaches, with truncation.
 */
using System;
using System.IO;

namespace Alvovio.GIR.UIControl
{
	public static class StreamUtil
	{
		public static int GetStreamCount( string src )
		{
			Alvovio.GIR.MessageObjectProcessor.FileStreams srcStreams = new Alvovio.GIR.MessageObjectProcessor.FileStreams( src );

			return srcStreams.Count;
		}

		internal static void CopyStream( string src, string dst )
		{
			Alvovio.GIR.MessageObjectProcessor.FileStreams srcStreams = new Alvovio.GIR.MessageObjectProcessor.FileStreams( src );

			// With no source streams it returns before the destination's FileStreams is built.
			if ( srcStreams.Count <= 0 ) return;

			int bufferSize = 1024;
			byte[] buffer = new byte[bufferSize];

			Alvovio.GIR.MessageObjectProcessor.FileStreams dstStreams = new Alvovio.GIR.MessageObjectProcessor.FileStreams( dst );
			Alvovio.GIR.MessageObjectProcessor.StreamInfo srcStreamInfo;
			FileStream srcStream, dstStream;
			int bytesRead;

			foreach ( Alvovio.GIR.MessageObjectProcessor.StreamInfo s in srcStreams )
			{
				srcStreamInfo = (Alvovio.GIR.MessageObjectProcessor.StreamInfo)s;

				srcStream = srcStreamInfo.Open( FileMode.Open );

				dstStreams.Add( srcStreamInfo.Name );
				// FileMode.Create truncates a destination stream that already exists, so old
				// content is replaced.
				dstStream = dstStreams[srcStreamInfo.Name].Open(FileMode.Create);

				bytesRead = srcStream.Read( buffer, 0, bufferSize );
				// Read returns 0 only at the end of the source, and a short read writes just
				// bytesRead bytes.
				while ( bytesRead > 0 )
				{
					dstStream.Write( buffer, 0, bytesRead );
					bytesRead = srcStream.Read( buffer, 0, bufferSize );
				}

				dstStream.Close();
				srcStream.Close();
			}
		}

		public static string FormatSize( ulong lSize )
		{
			string sFormat = string.Empty;
			System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
			ulong lQuotient = 0;
			
			if ( lSize < 1024 )
			{	// less than 1 KB, show as 1 KB?
				// Zero shows as 0 KB, and any other size under 1024 shows as 1 KB.
				if ( lSize == 0 )
					sFormat = string.Format( Properties.Resources.SizeKB, "0" );
				else
					sFormat = string.Format( Properties.Resources.SizeKB, "1" );
			}
			else if ( lSize < 1048576 )
			{	// less than 1 MB, show as x KB
				// For example, 1,572,864 bytes gives 1536, which the "n" format with a new
				// NumberFormatInfo renders as "1,536.00", and the Replace below trims it to
				// "1,536".
				lQuotient = lSize/1024;
				sFormat = string.Format( Properties.Resources.SizeKB, lQuotient.ToString( "n", numberFormatInfo ) );
				sFormat = sFormat.Replace( ".00", "" );
			}
			else if ( lSize < 1073741824 )
			{	// less than 1 GB, show as x MB
				lQuotient = lSize/1048576;
				sFormat = string.Format( Properties.Resources.SizeMB, lQuotient.ToString( "n", numberFormatInfo ) );
				sFormat = sFormat.Replace( ".00", "" );
			}
			else
			{	// show as x GB
				lQuotient = lSize/1073741824;
				sFormat = string.Format( Properties.Resources.SizeGB, lQuotient.ToString( "n", numberFormatInfo ) );
				sFormat = sFormat.Replace( ".00", "" );
			}
			
			return sFormat;
		}
	}
}
