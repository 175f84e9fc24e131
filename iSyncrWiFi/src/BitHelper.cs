/*
 * Serialises strings, number arrays and SongInfo records into length-prefixed byte arrays and
 * reads longs, bools and strings back. Every value goes through SafeBitConverter. Arrays start
 * with their element count, and strings start with their UTF-8 byte length. A SongInfo record
 * starts with the byte length of its body, and the SongInfo ENCODE_ flags add optional fields.
 * Decoders advance a shared index, so fields must be read in the exact order they were written.
 */
using System.Collections.Generic;
using System.Text;

namespace iSyncrWiFi
{
	static class BitHelper
	{
		public static byte[] Encode(string[] strings)
		{
			List<byte> output = new List<byte>();

			output.AddRange(Encode(strings.LongLength));

			foreach (string str in strings)
			{
				output.AddRange(Encode(str));
			}

			return output.ToArray();
		}

		public static byte[] Encode(int[] numbers)
		{
			List<byte> output = new List<byte>();

			output.AddRange(Encode(numbers.LongLength));

			foreach (int number in numbers)
			{
				// Each int widens to long and goes through the long overload.
				output.AddRange(Encode(number));
			}

			return output.ToArray();
		}

		public static byte[] Encode(SongInfo[] songs)
		{
			List<byte> output = new List<byte>();

			output.AddRange(Encode(songs.LongLength));

			foreach (SongInfo song in songs)
			{
				output.AddRange(Encode(song));
			}

			return output.ToArray();
		}

		public static byte[] Encode(SongInfo info)
		{
			List<byte> data = new List<byte>();

			long id = info.HighID;
			id <<= 32;
			// The mask keeps only LowID's low 32 bits, so sign extension cannot overwrite HighID.
			// For example, HighID 1 and LowID -1 give 0x1FFFFFFFF.
			id |= info.LowID & 0xFFFFFFFF;
		
			data.AddRange(Encode(id));
			data.AddRange(Encode(info.Name));
			data.AddRange(Encode(info.Artist));
      data.AddRange(Encode(info.AlbumArtist));
			data.AddRange(Encode(info.Album));
			data.AddRange(Encode(info.Genre));
			data.AddRange(Encode(info.Year));
			data.AddRange(Encode(info.TrackNum));
			data.AddRange(Encode(info.PlayCount));
			data.AddRange(Encode(info.Rating));
			data.AddRange(Encode(info.FilePath));
			data.AddRange(Encode(info.FileType));
			data.AddRange(Encode(info.FileName));
			data.AddRange(Encode(info.FileSize));

			// The track type is sent here only as a bool that says whether it is Audible.
			bool checkType = info.Type == TrackType.Audible;
			data.AddRange(Encode(checkType));

			data.AddRange(Encode(info.IsAudio));
			data.AddRange(Encode(info.IsChecked));
			data.AddRange(Encode(info.IsProtected));
			
			// These flag-guarded fields change the record layout, so a reader must use the same
			// flag settings to stay aligned.
			if (SongInfo.ENCODE_ITLP)
			{
				bool check = info.Type == TrackType.ITLP;
				data.AddRange(Encode(check));
			}
			
			data.AddRange(Encode(info.HasArt));
			data.AddRange(Encode(info.IsPodcast));
			data.AddRange(Encode(info.SkipCount));
			data.AddRange(Encode(info.LastPlayed));
			data.AddRange(Encode(info.LastSkipped));
			data.AddRange(Encode(info.DateAdded));

			if (SongInfo.ENCODE_DATEMODIFIED)
			{
				data.AddRange(Encode(info.DateModified));
			}

			if (SongInfo.ENCODE_AMP_V1)
			{
				data.AddRange(Encode(info.bookmarkTime));
				data.AddRange(Encode(info.startTime));
				data.AddRange(Encode(info.stopTime));
				data.AddRange(Encode(info.albumRating));
				data.AddRange(Encode(info.volumeAdjustment));
				data.AddRange(Encode(info.isGapless));
				data.AddRange(Encode(info.ReleaseDate));
			} 

			if (SongInfo.ENCODE_TRACK_TYPE)
			{
				data.AddRange(Encode((long)info.Type));
			}
			
			// The prefix counts the body bytes only, not itself, letting a reader skip a whole
			// record.
			data.InsertRange(0, Encode(data.Count));
			return data.ToArray();
		}

		public static byte[] Encode(long n)
		{
			return SafeBitConverter.GetBytes(n);
		}

		public static byte[] Encode(bool b)
		{
			return SafeBitConverter.GetBytes(b);
		}
		
		public static byte[] Encode(string s)
		{
			if (s == null)
			{
				s = "";
			}
      
			List <byte> bytes = new List<byte>();
		  byte[] encoded = Encoding.UTF8.GetBytes(s.ToCharArray());
      // DecodeString reads this prefix with DecodeInt64, so it must have the same width as an
      // encoded long.
      bytes.AddRange(SafeBitConverter.GetBytes(encoded.Length));
			bytes.AddRange(encoded);
			return bytes.ToArray();
		}

		public static long DecodeInt64(byte[] data, ref long index)
		{
			// The index is cast to int for the offset, so data beyond int range cannot be
			// addressed.
			long value = SafeBitConverter.ToInt64(data, (int)index);
			index += sizeof(long);
			return value;
		}
		public static bool DecodeBool(byte[] data, ref long index)
		{
			bool value = SafeBitConverter.ToBoolean(data, (int)index);
			index += sizeof(bool);
			return value;
		}

		public static string DecodeString(byte[] data, ref long index)
		{
			long strLength = DecodeInt64(data, ref index);
			// Reads strLength bytes starting at the current index, then moves the index past them.
			string value = Encoding.UTF8.GetString(data, (int)index, (int)strLength);
			index += strLength;
			return value;
		}
	}
}
