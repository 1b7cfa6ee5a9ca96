/*
 * Loads time zone rules from an XML file into TZSClass records and uses them to shift DateTime
 * values between local time in a coded zone and UTC. DoSerialize deserializes the file into a
 * second TimeZoneSource instance. It then indexes that instance's TimeZone entries in a SortedList
 * keyed by the code, left-padded to three digits. Every public lookup or conversion first reloads
 * the file if that index is null or empty. Each conversion builds the year's standard and daylight
 * transition instants from a record's month, week number, weekday and time fields, applies Bias,
 * and adds DaylightBias when the input falls in the daylight period; ConvertFromTimeZoneCode
 * chains the two conversions to move a time between zones.
 */
using System;
using System.Xml;               // XmlReader, XmlReaderSettings
using System.Xml.Serialization; // XmlRootAttibute, XmlElementAttribute, XmlSerializer
using System.IO;                // FileInfo, File
using System.Collections;       // ArrayList
using System.Web;               // HttpContext

namespace TimeZoneSourceCode
{
	/// <summary>
	/// Converts dates and times between the time zones defined in TimeZoneSource.xml.
	/// </summary>
	[XmlRoot("TimeZoneSource")]
	public class TimeZoneSource
	{
		/// <summary>
		/// XmlSerializer fills this public field with one TZSClass per TimeZone element. Only the
		/// instance returned by the serializer in DoSerialize holds data here, not the instance
		/// that called DoSerialize.
		/// </summary>
		[XmlElement(ElementName="TimeZone", Type=typeof(TZSClass))]	
		public ArrayList m_TimeZoneArray;
		/// <summary>
		/// Instance produced by deserializing the file; its m_TimeZoneArray is the source from
		/// which m_TimeZones is built.
		/// </summary>
		private TimeZoneSource m_TimeZoneSource;
		/// <summary>
		/// Index from padded code string to TZSClass, kept in key order; when it is null or empty,
		/// each public method calls DoSerialize first.
		/// </summary>
		private SortedList m_TimeZones;
		/// <summary>
		/// Record found by the most recent conversion call; each ConvertLocalToUtc or
		/// ConvertUtcToLocal call overwrites it, so it is state shared between calls on one
		/// instance.
		/// </summary>
		private TZSClass m_TZSClass;
		/// <summary>
		/// Path used for the lazy reload; it stays null when the default constructor runs outside a
		/// web request.
		/// </summary>
		private string m_FileName;

		/// <summary>
		/// Default constructor for this class (serialization requires this)
		/// </summary>
		public TimeZoneSource()
		{
			// HttpContext.Current is null outside an ASP.NET request, so the lookup throws and the
			// empty catch leaves m_FileName null, which makes a later load throw in DoSerialize.
			// XmlSerializer also runs this constructor when it creates the deserialized instance.
			try
			{
				if (m_FileName == null)
					m_FileName = HttpContext.Current.Request.ServerVariables["APPL_PHYSICAL_PATH"] + "\\bin\\TimeZoneSource.xml";
			} catch{}
		}

		/// <summary>
		/// Parameterized constructor that reads in the time zone file
		/// </summary>
		public TimeZoneSource(string FileName)
		{
			m_FileName = FileName;
			// Loads eagerly, so a missing or malformed file surfaces here rather than at the first
			// conversion.
			DoSerialize(m_FileName);
		}

		/// <summary>
		/// Deserializes the time zone file
		/// </summary>
		/// <param name="xmlFile">XML file to deserialize</param>
		private void DoSerialize(string xmlFile)
		{
			// A null path is reported as a general Exception before it reaches FileInfo, whose
			// constructor would reject null with its own ArgumentNullException.
			if (xmlFile == null)
				throw new Exception("Could not load " + xmlFile);

			FileInfo fileInfo = new FileInfo(xmlFile);
			if (!fileInfo.Exists)
				throw new FileNotFoundException("Could not find file '" + fileInfo.FullName + "'");            
			
			// Both readers are disposed by the using blocks, which closes the file even when
			// deserialization throws.
			using (TextReader reader = new StreamReader(fileInfo.FullName))
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// A document that contains a DTD makes XmlReader throw instead of processing it,
				// and with no resolver set, no external resources are fetched.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using (XmlReader xmlReader = XmlReader.Create(reader, settings))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(TimeZoneSource)); 
					// The serializer builds a fresh TimeZoneSource through the default constructor
					// rather than filling this one, so the records are read from that instance
					// below.
					m_TimeZoneSource = (TimeZoneSource) serializer.Deserialize(xmlReader);   
				}
			}

			// Rebuilt from scratch on each load. Codes are padded so that string order matches
			// numeric order for codes of up to three digits: 5 becomes "005" and sorts before 35
			// ("035") and 110. When two entries pad to the same key, the first one in the file is
			// kept. An entry with no code gives a null key, which SortedList rejects with
			// ArgumentNullException.
			m_TimeZones = new SortedList();
			foreach (TZSClass o in m_TimeZoneSource.m_TimeZoneArray)
				if (!m_TimeZones.ContainsKey(AddPlaces(o.TimeZone_Code)))
					m_TimeZones.Add(AddPlaces(o.TimeZone_Code), o);
		}

		private string AddPlaces(string incoming)
		{
			if (incoming == null)
				return null;

			// Left-pads to three characters with zeros; an empty string, or one of three or more
			// characters, is returned unchanged. Lookups pass their int code through here too, so
			// requested keys match file keys, e.g. 7 becomes "007".
			switch (incoming.Length)
			{
				case 1:
					return "00" + incoming;
				case 2:
					return "0" + incoming;
				default:
					return incoming;
			}
		}

		/// <summary>
		/// Return a collection of TimeZone Id's with TimeZone Descriptions
		/// </summary>
		/// <returns>KeyValuePair array</returns>
		public KeyValuePair[] GetTimeZoneList()
		{
			ArrayList timeZones = new ArrayList();

			// Lazy load; if m_FileName is null, DoSerialize throws.
			if (m_TimeZones == null || m_TimeZones.Count == 0)
				this.DoSerialize(m_FileName);

			// Values come out in key order, so the list follows padded code order. The original
			// unpadded code string is parsed, and int.Parse throws FormatException if it is not an
			// integer.
			foreach (TZSClass o in m_TimeZones.Values)
				timeZones.Add(new KeyValuePair(int.Parse(o.TimeZone_Code),o.TimeZone_Name));
			
			// Passing the element type makes ToArray return a typed KeyValuePair[] rather than
			// object[].
			return (KeyValuePair[])timeZones.ToArray(typeof(KeyValuePair));
		}

		/// <summary>
		/// Converts time zone code from TimeZoneSource.Xml from Local time to UTC time
		/// </summary>
		public DateTime ConvertLocalToUtc(int timeZoneCode, DateTime localDateTime)
		{
			// The file is reread whenever the index is missing or empty, so a file with no entries
			// is read again on every call.
			if (m_TimeZones == null || m_TimeZones.Count == 0)
				this.DoSerialize(m_FileName);

			if (m_TimeZones == null)
				throw new System.NullReferenceException("Could not load TimeZoneSource.xml");

			// The SortedList indexer returns null for an absent key rather than throwing.
			m_TZSClass = (TZSClass)m_TimeZones[AddPlaces(timeZoneCode.ToString())];
			// An unknown code leaves the time unshifted and only relabels its Kind as Utc.
			if (m_TZSClass == null)
				return DateTime.SpecifyKind(localDateTime, DateTimeKind.Utc);

			DateTime utcDateTime = new DateTime();
			DateTime onDaylight;
			DateTime onStandard;

			// A StandardMonth of 0 marks a zone with no daylight rule: UTC is local time plus Bias
			// minutes, e.g. Bias 300 turns 10:00 into 15:00.
			if (int.Parse(m_TZSClass.TimeZone_StandardMonth) == 0)
			{
				utcDateTime = localDateTime.AddMinutes(double.Parse(m_TZSClass.TimeZone_Bias));
				return DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc);
			}

			// The standard transition is found in the input's year. The search starts on day 1 of
			// StandardMonth at the standard hour, minute and second, then steps forward at most
			// seven days to the first date whose weekday equals StandardDayOfWeek (0 Sunday to 6
			// Saturday, matching System.DayOfWeek numbering). A weekday outside 0 to 6 never
			// matches and leaves the date on the 8th.
			onStandard = new DateTime(localDateTime.Year,int.Parse(m_TZSClass.TimeZone_StandardMonth),1,int.Parse(m_TZSClass.TimeZone_StandardHour),int.Parse(m_TZSClass.TimeZone_StandardMinute),int.Parse(m_TZSClass.TimeZone_StandardSecond));
			for (int x = 0; x < 7; x++)
			{
				if ((((int)onStandard.DayOfWeek == 0 && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 0) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Monday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 1) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Tuesday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 2) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Wednesday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 3) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Thursday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 4) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Friday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 5) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Saturday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 6)))
				{
					break;
				}
				else
					onStandard = onStandard.AddDays(1);
			}
			// StandardDay is the occurrence number: add (StandardDay − 1) weeks, and if the month
			// number then exceeds StandardMonth, step back one week, so a value such as 5 gives
			// the last occurrence. For March 2023, Sunday, day 5: the first Sunday is the 5th,
			// plus 28 days is April 2, so the result is March 26.
			onStandard = onStandard.AddDays((Convert.ToDouble(m_TZSClass.TimeZone_StandardDay) - 1) * 7);
			if (onStandard.Month > int.Parse(m_TZSClass.TimeZone_StandardMonth))
				onStandard = onStandard.AddDays(-7);

			// The daylight transition is found the same way from the Daylight fields; e.g. month
			// 3, day 2, weekday 0, hour 2 in 2023 gives March 12 at 02:00.
			onDaylight = new DateTime(localDateTime.Year,int.Parse(m_TZSClass.TimeZone_DaylightMonth),1,int.Parse(m_TZSClass.TimeZone_DaylightHour),int.Parse(m_TZSClass.TimeZone_DaylightMinute),int.Parse(m_TZSClass.TimeZone_DaylightSecond));
			for (int x = 0; x < 7; x++)
			{
				if ((((int)onDaylight.DayOfWeek == 0 && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 0) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Monday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 1) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Tuesday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 2) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Wednesday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 3) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Thursday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 4) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Friday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 5) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Saturday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 6)))
				{
					break;
				}
				else
					onDaylight = onDaylight.AddDays(1);
			}
			onDaylight = onDaylight.AddDays(((int.Parse(m_TZSClass.TimeZone_DaylightDay) - 1) * 7));
			if (onDaylight.Month > int.Parse(m_TZSClass.TimeZone_DaylightMonth.ToString()))
				onDaylight = onDaylight.AddDays(-7);
			// Bias is applied in every case; DaylightBias is added on top only inside the daylight
			// period.
			utcDateTime = localDateTime.AddMinutes(double.Parse(m_TZSClass.TimeZone_Bias));

			// When daylight starts before standard within the calendar year, the daylight period
			// is the span between the two instants. Otherwise the period wraps the year end,
			// covering inputs before onStandard or after onDaylight. The comparisons are strict,
			// so an input exactly on either transition gets only Bias.
			if (onDaylight < onStandard)
			{
				// Example: with Bias 300 and DaylightBias −60, local 2023-07-01 12:00 lies between
				// March 12 and November 5, giving 12:00 + 300 − 60 minutes = 16:00 UTC.
				if (localDateTime > onDaylight && localDateTime < onStandard)
					utcDateTime = utcDateTime.AddMinutes(double.Parse(m_TZSClass.TimeZone_DaylightBias));
			}
			else
			{
				if (localDateTime < onStandard || localDateTime > onDaylight)
					utcDateTime = utcDateTime.AddMinutes(double.Parse(m_TZSClass.TimeZone_DaylightBias));
			}
			// Only the Kind changes here; the ticks already hold the shifted value.
			return DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc);
		}
		
		/// <summary>
		/// Returns the TZSClass (XML Serialized class) from a Time Zone Code
		/// </summary>
		public TZSClass GetTimeZoneInfo(int timeZoneCode)
		{
			if (m_TimeZones == null || m_TimeZones.Count == 0)
				this.DoSerialize(m_FileName);

			return (TZSClass)m_TimeZones[AddPlaces(timeZoneCode.ToString())];
		}

		/// <summary>
		/// Converts time zone code from TimeZoneSource.Xml from UTC time to Local time
		/// </summary>
		public DateTime ConvertUtcToLocal(int timeZoneCode, DateTime utcDateTime)
		{
			// Same lazy load and lookup as ConvertLocalToUtc, with the shifts reversed.
			if (m_TimeZones == null || m_TimeZones.Count == 0)
				this.DoSerialize(m_FileName);

			if (m_TimeZones == null)
				throw new System.NullReferenceException("Could not load TimeZoneSource.xml");

			m_TZSClass = (TZSClass)m_TimeZones[AddPlaces(timeZoneCode.ToString())];
			// An unknown code returns the input unshifted, relabelled as Local.
			if (m_TZSClass == null)
				return DateTime.SpecifyKind(utcDateTime, DateTimeKind.Local);

			DateTime localDateTime = new DateTime();
			DateTime onDaylight;
			DateTime onStandard;

			// With no daylight rule, local time is UTC minus Bias, e.g. Bias 300 turns 15:00 into
			// 10:00. Here Bias and DaylightBias go through int.Parse, so a fractional value that
			// double.Parse accepts in ConvertLocalToUtc throws FormatException.
			if (int.Parse(m_TZSClass.TimeZone_StandardMonth) == 0)
			{
				localDateTime = utcDateTime.AddMinutes(-int.Parse(m_TZSClass.TimeZone_Bias));
				return DateTime.SpecifyKind(localDateTime, DateTimeKind.Local);
			}

			// The transition instants are built exactly as in ConvertLocalToUtc, but in the year
			// of the UTC input.
			onStandard = new DateTime(utcDateTime.Year,int.Parse(m_TZSClass.TimeZone_StandardMonth),1,int.Parse(m_TZSClass.TimeZone_StandardHour),int.Parse(m_TZSClass.TimeZone_StandardMinute),int.Parse(m_TZSClass.TimeZone_StandardSecond));
			for (int x = 0; x < 7; x++)
			{
				if ((((int)onStandard.DayOfWeek == 0 && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 0) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Monday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 1) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Tuesday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 2) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Wednesday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 3) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Thursday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 4) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Friday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 5) ||
					(onStandard.DayOfWeek == System.DayOfWeek.Saturday && int.Parse(m_TZSClass.TimeZone_StandardDayOfWeek) == 6)))
				{
					break;
				}
				else
					onStandard = onStandard.AddDays(1);
			}
			onStandard = onStandard.AddDays(Convert.ToDouble((int.Parse(m_TZSClass.TimeZone_StandardDay) - 1) * 7));
			if (onStandard.Month > int.Parse(m_TZSClass.TimeZone_StandardMonth))
				onStandard = onStandard.AddDays(-7);

			onDaylight = new DateTime(utcDateTime.Year,int.Parse(m_TZSClass.TimeZone_DaylightMonth.ToString()),1,int.Parse(m_TZSClass.TimeZone_DaylightHour),int.Parse(m_TZSClass.TimeZone_DaylightMinute),int.Parse(m_TZSClass.TimeZone_DaylightSecond));
			for (int x = 0; x < 7; x++)
			{
				if ((((int)onDaylight.DayOfWeek == 0 && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 0) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Monday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 1) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Tuesday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 2) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Wednesday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 3) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Thursday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 4) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Friday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 5) ||
					(onDaylight.DayOfWeek == System.DayOfWeek.Saturday && int.Parse(m_TZSClass.TimeZone_DaylightDayOfWeek) == 6)))
				{
					break;
				}
				else
					onDaylight = onDaylight.AddDays(1);
			}
			onDaylight = onDaylight.AddDays(Convert.ToDouble((int.Parse(m_TZSClass.TimeZone_DaylightDay) - 1) * 7));
			if (onDaylight.Month > int.Parse(m_TZSClass.TimeZone_DaylightMonth))
				onDaylight = onDaylight.AddDays(-7);
			localDateTime = utcDateTime.AddMinutes(-int.Parse(m_TZSClass.TimeZone_Bias));

			// The UTC input itself is compared with both transition instants, using the same
			// strict in-between or wrap-around test as ConvertLocalToUtc.
			if (onDaylight < onStandard)
			{
				// Example: with Bias 300 and DaylightBias −60, UTC 2023-07-01 16:00 gives 16:00 −
				// 300 + 60 minutes = 12:00 local.
				if (utcDateTime > onDaylight && utcDateTime < onStandard)
					localDateTime = localDateTime.AddMinutes(-int.Parse(m_TZSClass.TimeZone_DaylightBias));
			}
			else
			{
				if (utcDateTime < onStandard || utcDateTime > onDaylight)
					localDateTime = localDateTime.AddMinutes(-int.Parse(m_TZSClass.TimeZone_DaylightBias));
			}
			return DateTime.SpecifyKind(localDateTime, DateTimeKind.Local);
		}

		/// <summary>
		/// Convert from one TimeZone Code to another
		/// </summary>
		public DateTime ConvertFromTimeZoneCode(DateTime localDateTime, int fromTimeZone, int destinationTimeZone)
		{
			// The source zone's local time goes to UTC first; an unknown code on either side
			// passes the time through that step unshifted.
			DateTime utcDateTime = this.ConvertLocalToUtc(fromTimeZone, localDateTime);
			// Example with neither zone having a daylight rule: going from Bias 300 to Bias −60,
			// 10:00 becomes 15:00 UTC, then 16:00.
			DateTime otherLocalDateTime = this.ConvertUtcToLocal(destinationTimeZone, utcDateTime);
						
			return DateTime.SpecifyKind(otherLocalDateTime, DateTimeKind.Local);
		}
	}

	/// <summary>
	/// XML Serialized class used to load TimeZoneSource.xml file
	/// </summary>
	public class TZSClass 
	{
		/// <summary>
		/// Every field holds the raw element text, and the conversion methods parse it on each use.
		/// A missing element therefore yields null here and raises a parse exception only when that
		/// zone is converted.
		/// </summary>
		private string m_TimeZone_Code;
		private string m_TimeZone_Name;
		/// <summary>
		/// Minutes added to local time to get UTC; ConvertUtcToLocal subtracts it.
		/// </summary>
		private string m_TimeZone_Bias;
		private string m_TimeZone_StandardBias;
		/// <summary>
		/// Extra minutes added to Bias inside the daylight period, e.g. −60 takes an hour off the
		/// UTC result.
		/// </summary>
		private string m_TimeZone_DaylightBias;
		private string m_TimeZone_StandardYear;
		/// <summary>
		/// A value of 0 marks a zone with no daylight rule; any other value must be 1 to 12,
		/// because it is passed to DateTime as a month.
		/// </summary>
		private string m_TimeZone_StandardMonth;
		/// <summary>
		/// Occurrence of the weekday within the month: 1 is the first, 2 the second, and a value
		/// whose result crosses the month end falls back to the last occurrence.
		/// </summary>
		private string m_TimeZone_StandardDay;
		/// <summary>
		/// Weekday, numbered 0 for Sunday to 6 for Saturday.
		/// </summary>
		private string m_TimeZone_StandardDayOfWeek;
		private string m_TimeZone_StandardHour;
		private string m_TimeZone_StandardMinute;
		private string m_TimeZone_StandardSecond;
		private string m_TimeZone_DaylightYear;
		/// <summary>
		/// The Daylight fields follow the same rules as the standard ones, and they are read only
		/// when StandardMonth is not 0.
		/// </summary>
		private string m_TimeZone_DaylightMonth;
		private string m_TimeZone_DaylightDay;
		private string m_TimeZone_DaylightDayOfWeek;
		private string m_TimeZone_DaylightHour;
		private string m_TimeZone_DaylightMinute;
		private string m_TimeZone_DaylightSecond;

		[XmlElement(ElementName="TimeZone_Code", Type=typeof(string))]	
		public string TimeZone_Code
		{
			get { return this.m_TimeZone_Code; }
			set { this.m_TimeZone_Code = value; }
		}
		[XmlElement(ElementName="TimeZone_Name", Type=typeof(string))]	
		public string TimeZone_Name
		{
			get { return this.m_TimeZone_Name; }
			set { this.m_TimeZone_Name = value; }
		}
		[XmlElement(ElementName="TimeZone_Bias", Type=typeof(string))]	
		public string TimeZone_Bias
		{
			get { return this.m_TimeZone_Bias; }
			set { this.m_TimeZone_Bias = value; }
		}
		[XmlElement(ElementName="TimeZone_StandardBias", Type=typeof(string))]	
		public string TimeZone_StandardBias
		{
			get { return this.m_TimeZone_StandardBias; }
			set { this.m_TimeZone_StandardBias = value; }
		}
		[XmlElement(ElementName="TimeZone_DaylightBias", Type=typeof(string))]	
		public string TimeZone_DaylightBias
		{
			get { return this.m_TimeZone_DaylightBias; }
			set { this.m_TimeZone_DaylightBias = value; }
		}
		[XmlElement(ElementName="TimeZone_StandardYear", Type=typeof(string))]	
		public string TimeZone_StandardYear
		{
			get { return this.m_TimeZone_StandardYear; }
			set { this.m_TimeZone_StandardYear = value; }
		}
		[XmlElement(ElementName="TimeZone_StandardMonth", Type=typeof(string))]	
		public string TimeZone_StandardMonth
		{
			get { return this.m_TimeZone_StandardMonth; }
			set { this.m_TimeZone_StandardMonth = value; }
		}
		[XmlElement(ElementName="TimeZone_StandardDay", Type=typeof(string))]	
		public string TimeZone_StandardDay
		{
			get { return this.m_TimeZone_StandardDay; }
			set { this.m_TimeZone_StandardDay = value; }
		}
		[XmlElement(ElementName="TimeZone_StandardDayOfWeek", Type=typeof(string))]	
		public string TimeZone_StandardDayOfWeek
		{
			get { return this.m_TimeZone_StandardDayOfWeek; }
			set { this.m_TimeZone_StandardDayOfWeek = value; }
		}
		[XmlElement(ElementName="TimeZone_StandardHour", Type=typeof(string))]	
		public string TimeZone_StandardHour
		{
			get { return this.m_TimeZone_StandardHour; }
			set { this.m_TimeZone_StandardHour = value; }
		}
		[XmlElement(ElementName="TimeZone_StandardMinute", Type=typeof(string))]	
		public string TimeZone_StandardMinute
		{
			get { return this.m_TimeZone_StandardMinute; }
			set { this.m_TimeZone_StandardMinute = value; }
		}
		[XmlElement(ElementName="TimeZone_StandardSecond", Type=typeof(string))]	
		public string TimeZone_StandardSecond
		{
			get { return this.m_TimeZone_StandardSecond; }
			set { this.m_TimeZone_StandardSecond = value; }
		}
		[XmlElement(ElementName="TimeZone_DaylightYear", Type=typeof(string))]	
		public string TimeZone_DaylightYear
		{
			get { return this.m_TimeZone_DaylightYear; }
			set { this.m_TimeZone_DaylightYear = value; }
		}
		[XmlElement(ElementName="TimeZone_DaylightMonth", Type=typeof(string))]	
		public string TimeZone_DaylightMonth
		{
			get { return this.m_TimeZone_DaylightMonth; }
			set { this.m_TimeZone_DaylightMonth = value; }
		}
		[XmlElement(ElementName="TimeZone_DaylightDay", Type=typeof(string))]	
		public string TimeZone_DaylightDay
		{
			get { return this.m_TimeZone_DaylightDay; }
			set { this.m_TimeZone_DaylightDay = value; }
		}
		[XmlElement(ElementName="TimeZone_DaylightDayOfWeek", Type=typeof(string))]	
		public string TimeZone_DaylightDayOfWeek
		{
			get { return this.m_TimeZone_DaylightDayOfWeek; }
			set { this.m_TimeZone_DaylightDayOfWeek = value; }
		}
		[XmlElement(ElementName="TimeZone_DaylightHour", Type=typeof(string))]	
		public string TimeZone_DaylightHour
		{
			get { return this.m_TimeZone_DaylightHour; }
			set { this.m_TimeZone_DaylightHour = value; }
		}
		[XmlElement(ElementName="TimeZone_DaylightMinute", Type=typeof(string))]	
		public string TimeZone_DaylightMinute
		{
			get { return this.m_TimeZone_DaylightMinute; }
			set { this.m_TimeZone_DaylightMinute = value; }
		}
		[XmlElement(ElementName="TimeZone_DaylightSecond", Type=typeof(string))]	
		public string TimeZone_DaylightSecond
		{
			get { return this.m_TimeZone_DaylightSecond; }
			set { this.m_TimeZone_DaylightSecond = value; }
		}
	}

	/// <summary>
	/// A key/value pair that holds the TimeZone Code and it's associated TimeZone Name
	/// </summary>
	public class KeyValuePair
	{
		/// <summary>
		/// Set only by the constructor and exposed read-only, so a pair cannot change after
		/// GetTimeZoneList builds it.
		/// </summary>
		private string m_TimeZone_Name;
		private int m_TimeZone_Code;

		/// <summary>
		/// Time Zone Name
		/// </summary>
		public string TimeZone_Name
		{
			get {return this.m_TimeZone_Name; }
		}
		
		/// <summary>
		/// Time Zone Code
		/// </summary>
		public int TimeZone_Code
		{
			get {return this.m_TimeZone_Code; }
		}

		/// <summary>
		/// Constructor for the KeyValuePair Class
		/// </summary>
		public KeyValuePair(int TimeZone_Code, string TimeZone_Name)
		{
			m_TimeZone_Code = TimeZone_Code;
			m_TimeZone_Name = TimeZone_Name;
		}
	}
}
