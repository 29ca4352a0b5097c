// Stand-in for the accounting system's API (AdkNetWrapper), which needs the accounting system
// itself. Written from DemoProjekt's own calls only: a record store that keeps a company's
// customers and invoices in the file adkdata.xml in the company folder.
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

#endregion

namespace AdkNetWrapper
{
	/// <summary>
	/// Field ids, record types and the not-found code, in one enum as the program uses them.
	/// </summary>
	public enum ktypes
	{
		SQl_KUND_KUNDNR = 0,
		SQL_KUND_NAMN,
		SQl_KUND_KORTNAMN,
		SQL_KUND_ORGNR,
		SQl_KUND_TELEFON,
		SQL_KUND_EUKUND,
		SQL_KUND_EXPORTKUND,
		SQL_CINV_FAKTURANR = 100,
		SQL_CINV_KUNDNR,
		SQL_CINV_KUNDNAMN,
		SQL_CINV_ERREF,
		SQL_CINV_FAKTURADATUM,
		SQL_CINV_FORFALLODATUM,
		SQL_CINV_TOTALTOREAD,
		CINV_ROW_COUNT,
		CINV_ROW,
		SQL_CINVROW_ARTNR = 200,
		SQL_CINVROW_BEN,
		SQL_CINVROW_BESTANT,
		SQL_CINVROW_LEVANT,
		SQL_CINVROW_PRIS,
		KRECTYPE_CUST = 1000,
		KRECTYPE_CINVOICE,
		ADKERROR_NOTFOUND = 2000
	}
	
	/// <summary>
	/// Keys for AdkFind2; a handle's record type decides which register is searched.
	/// </summary>
	public enum KeyNumbers
	{
		custKey_kundnr = 1,
		CInvKey_FakturaNr
	}
	
	/// <summary>
	/// One record: its fields by field id and, for an invoice, its rows.
	/// </summary>
	[DataContract]
	class Record
	{
		[DataMember]
		public Dictionary<Int32, object> Fields = new Dictionary<Int32, object>();
		[DataMember]
		public List<Record> Rows = new List<Record>();
		
		public T Get<T>(Int32 field)
		{
			object v;
			return Fields.TryGetValue(field, out v) ? (T) v : default(T);
		}
		
		public Record Copy()
		{
			return new Record { Fields = new Dictionary<Int32, object>(Fields), Rows = Rows.ConvertAll(r => r.Copy()) };
		}
	}
	
	/// <summary>
	/// What a handle names: a record of one type and the key of the register record it was last
	/// moved to.
	/// </summary>
	class Buffer
	{
		public Int32 Type;
		public Record Rec = new Record();
		public object Cursor;
	}
	
	public static class Api
	{
		public struct ADKERROR
		{
			public Int32 lRc;
		}
		
		#region State
		const Int32 CUST = (Int32) ktypes.KRECTYPE_CUST;
		const Int32 CINVOICE = (Int32) ktypes.KRECTYPE_CINVOICE;
		const Int32 NOTFOUND = (Int32) ktypes.ADKERROR_NOTFOUND;
		const Int32 ERR_EXISTS = 2001, ERR_EMPTYNR = 2002, ERR_NOCUSTOMER = 2003, ERR_CANTOPEN = 2004,
			ERR_NOTOPEN = 2005, ERR_HANDLE = 2006, ERR_NOVARIANT = 2007;
		static readonly Dictionary<Int32, string> errorTexts = new Dictionary<Int32, string> {
			{ NOTFOUND, "Posten finns inte" },
			{ ERR_EXISTS, "Posten finns redan" },
			{ ERR_EMPTYNR, "Kundnummer saknas" },
			{ ERR_NOCUSTOMER, "Kunden finns inte" },
			{ ERR_CANTOPEN, "Företaget kan inte öppnas" },
			{ ERR_NOTOPEN, "Inget företag är öppet" },
			{ ERR_HANDLE, "Okänd post eller rad" },
			{ ERR_NOVARIANT, "Variant saknas" }
		};
		static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<Int32, List<Record>>));
		/// <summary>
		/// The open company's registers by record type, each sorted by its key; null when closed.
		/// </summary>
		static Dictionary<Int32, List<Record>> company;
		static string dataFile;
		static readonly Dictionary<Int32, Buffer> buffers = new Dictionary<Int32, Buffer>();
		static Int32 lastHandle;
		#endregion
		
		#region Company
		public static ADKERROR AdkOpen(ref string psys, ref string pftg)
		{
			if (!Directory.Exists(psys) || !Directory.Exists(pftg)) {
				return Result(ERR_CANTOPEN);
			}
			dataFile = Path.Combine(pftg, "adkdata.xml");
			company = new Dictionary<Int32, List<Record>> { { CUST, new List<Record>() }, { CINVOICE, new List<Record>() } };
			if (File.Exists(dataFile)) {
				using (FileStream s = File.OpenRead(dataFile)) {
					company = (Dictionary<Int32, List<Record>>) serializer.ReadObject(s);
				}
			}
			return Result(0);
		}
		
		public static ADKERROR AdkClose()
		{
			company = null;
			return Result(0);
		}
		
		public static ADKERROR AdkGetVariant(ref Int32 variant, ref Int32 subVariant, ref string text, Int32 size, ref string psys)
		{
			string file = Path.Combine(psys, "variant.txt");
			if (!File.Exists(file)) {
				return Result(ERR_NOVARIANT);
			}
			using (StreamReader r = File.OpenText(file)) {
				text = Cut(r.ReadLine(), size);
			}
			return Result(0);
		}
		
		public static ADKERROR AdkGetErrorText(ref ADKERROR error, Int32 type, ref string text, Int32 size)
		{
			string t;
			errorTexts.TryGetValue(error.lRc, out t);
			text = Cut(t, size);
			return Result(0);
		}
		#endregion
		
		#region Handles and fields
		public static Int32 AdkCreateData(Int32 recType)
		{
			buffers[++lastHandle] = new Buffer { Type = recType };
			return lastHandle;
		}
		
		public static ADKERROR AdkDeleteStruct(Int32 pData)
		{
			return Result(buffers.Remove(pData) ? 0 : ERR_HANDLE);
		}
		
		public static ADKERROR AdkGetStr(Int32 pData, Int32 field, ref string value, Int32 size)
		{
			Record r = Rec(pData);
			if (r == null) {
				return Result(ERR_HANDLE);
			}
			value = Cut(r.Get<string>(field), size);
			return Result(0);
		}
		
		public static ADKERROR AdkGetBool(Int32 pData, Int32 field, ref Int32 value)
		{
			Record r = Rec(pData);
			if (r == null) {
				return Result(ERR_HANDLE);
			}
			value = r.Get<Int32>(field);
			return Result(0);
		}
		
		public static ADKERROR AdkGetDate(Int32 pData, Int32 field, ref Int32 value)
		{
			return AdkGetBool(pData, field, ref value);
		}
		
		/// <summary>
		/// CINV_ROW_COUNT gives the number of rows of an invoice.
		/// </summary>
		public static ADKERROR AdkGetDouble(Int32 pData, Int32 field, ref Double value)
		{
			Record r = Rec(pData);
			if (r == null) {
				return Result(ERR_HANDLE);
			}
			value = field == (Int32) ktypes.CINV_ROW_COUNT ? r.Rows.Count : r.Get<Double>(field);
			return Result(0);
		}
		
		public static ADKERROR AdkSetStr(Int32 pData, Int32 field, ref string value)
		{
			return Set(pData, field, value);
		}
		
		public static ADKERROR AdkSetBool(Int32 pData, Int32 field, Int32 value)
		{
			return Set(pData, field, value);
		}
		
		/// <summary>
		/// CINV_ROW_COUNT sets the number of rows of an invoice; new rows are empty.
		/// </summary>
		public static ADKERROR AdkSetDouble(Int32 pData, Int32 field, Double value)
		{
			Record r = Rec(pData);
			if (r == null || field != (Int32) ktypes.CINV_ROW_COUNT) {
				return Set(pData, field, value);
			}
			while (r.Rows.Count < value) {
				r.Rows.Add(new Record());
			}
			r.Rows.RemoveRange((Int32) value, r.Rows.Count - (Int32) value);
			return Result(0);
		}
		
		/// <summary>
		/// Gives a handle to row index of the invoice in pData.
		/// </summary>
		public static ADKERROR AdkGetData(Int32 pData, Int32 field, Int32 index, ref Int32 row)
		{
			Record r = Rec(pData);
			if (r == null || index < 0 || index >= r.Rows.Count) {
				return Result(ERR_HANDLE);
			}
			buffers[++lastHandle] = new Buffer { Rec = r.Rows[index] };
			row = lastHandle;
			return Result(0);
		}
		
		public static ADKERROR AdkLongToDate(Int32 date, ref string text, Int32 size)
		{
			text = Cut(String.Format("{0:0000}-{1:00}-{2:00}", date / 10000, date / 100 % 100, date % 100), size);
			return Result(0);
		}
		#endregion
		
		#region Records
		public static ADKERROR AdkFirst(Int32 pData)
		{
			return Walk(pData, false);
		}
		
		public static ADKERROR AdkNext(Int32 pData)
		{
			return Walk(pData, true);
		}
		
		public static ADKERROR AdkFirstEx(Int32 pData, Int32 flags)
		{
			return Walk(pData, false);
		}
		
		public static ADKERROR AdkNextEx(Int32 pData, Int32 flags)
		{
			return Walk(pData, true);
		}
		
		public static ADKERROR AdkFind2(Int32 pData, Int32 key)
		{
			return Run(pData, (b, register) => Load(b, Stored(b, register)));
		}
		
		/// <summary>
		/// A customer needs a new, non-empty number. An invoice needs an existing customer and gets
		/// the next number, the customer's name, its dates and its total.
		/// </summary>
		public static ADKERROR AdkAdd(Int32 pData)
		{
			return Run(pData, Add);
		}
		
		static ADKERROR Add(Buffer b, List<Record> register)
		{
			Record r = b.Rec;
			if (b.Type == CUST) {
				if (String.IsNullOrWhiteSpace(r.Get<string>((Int32) ktypes.SQl_KUND_KUNDNR))) {
					return Result(ERR_EMPTYNR);
				}
				if (Stored(b, register) != null) {
					return Result(ERR_EXISTS);
				}
			} else {
				string kundnr = r.Get<string>((Int32) ktypes.SQL_CINV_KUNDNR);
				Record customer = company[CUST].Find(c => c.Get<string>((Int32) ktypes.SQl_KUND_KUNDNR) == kundnr);
				if (customer == null) {
					return Result(ERR_NOCUSTOMER);
				}
				Double number = 1;
				foreach (Record inv in register) {
					number = Math.Max(number, inv.Get<Double>((Int32) ktypes.SQL_CINV_FAKTURANR) + 1);
				}
				r.Fields[(Int32) ktypes.SQL_CINV_FAKTURANR] = number;
				r.Fields[(Int32) ktypes.SQL_CINV_KUNDNAMN] = customer.Get<string>((Int32) ktypes.SQL_KUND_NAMN);
				if (!r.Fields.ContainsKey((Int32) ktypes.SQL_CINV_FAKTURADATUM)) {
					r.Fields[(Int32) ktypes.SQL_CINV_FAKTURADATUM] = ToLong(DateTime.Today);
				}
				Int32 d = r.Get<Int32>((Int32) ktypes.SQL_CINV_FAKTURADATUM);
				r.Fields[(Int32) ktypes.SQL_CINV_FORFALLODATUM] = ToLong(new DateTime(d / 10000, d / 100 % 100, d % 100).AddDays(30));
				Double total = 0;
				foreach (Record row in r.Rows) {
					total += row.Get<Double>((Int32) ktypes.SQL_CINVROW_LEVANT) * row.Get<Double>((Int32) ktypes.SQL_CINVROW_PRIS);
				}
				r.Fields[(Int32) ktypes.SQL_CINV_TOTALTOREAD] = total;
			}
			register.Add(r.Copy());
			return Save(b.Type, register);
		}
		
		public static ADKERROR AdkUpdate(Int32 pData)
		{
			return Replace(pData, false);
		}
		
		public static ADKERROR AdkDelete(Int32 pData)
		{
			return Replace(pData, true);
		}
		#endregion
		
		#region Helpers
		static ADKERROR Result(Int32 code)
		{
			ADKERROR e;
			e.lRc = code;
			return e;
		}
		
		/// <summary>
		/// A text as a buffer of size characters holds it: at most size less one.
		/// </summary>
		static string Cut(string s, Int32 size)
		{
			s = s ?? "";
			return s.Length < size ? s : s.Substring(0, Math.Max(size - 1, 0));
		}
		
		static Int32 ToLong(DateTime d)
		{
			return d.Year * 10000 + d.Month * 100 + d.Day;
		}
		
		static Record Rec(Int32 pData)
		{
			Buffer b;
			return buffers.TryGetValue(pData, out b) ? b.Rec : null;
		}
		
		static ADKERROR Set(Int32 pData, Int32 field, object value)
		{
			Record r = Rec(pData);
			if (r == null) {
				return Result(ERR_HANDLE);
			}
			r.Fields[field] = value;
			return Result(0);
		}
		
		static Int32 KeyField(Int32 type)
		{
			return type == CUST ? (Int32) ktypes.SQl_KUND_KUNDNR : (Int32) ktypes.SQL_CINV_FAKTURANR;
		}
		
		/// <summary>
		/// Runs a record call on the handle and the open company's register of its record type.
		/// </summary>
		static ADKERROR Run(Int32 pData, Func<Buffer, List<Record>, ADKERROR> call)
		{
			Buffer b;
			List<Record> register;
			if (!buffers.TryGetValue(pData, out b)) {
				return Result(ERR_HANDLE);
			}
			if (company == null) {
				return Result(ERR_NOTOPEN);
			}
			return company.TryGetValue(b.Type, out register) ? call(b, register) : Result(ERR_HANDLE);
		}
		
		/// <summary>
		/// The register's record with the key that the buffer holds, or null.
		/// </summary>
		static Record Stored(Buffer b, List<Record> register)
		{
			Int32 key = KeyField(b.Type);
			object value = b.Rec.Get<object>(key);
			return register.Find(r => Equals(r.Get<object>(key), value));
		}
		
		static ADKERROR Load(Buffer b, Record r)
		{
			if (r == null) {
				return Result(NOTFOUND);
			}
			b.Rec = r.Copy();
			b.Cursor = r.Get<object>(KeyField(b.Type));
			return Result(0);
		}
		
		/// <summary>
		/// First, or the record after the handle's cursor in key order.
		/// </summary>
		static ADKERROR Walk(Int32 pData, Boolean next)
		{
			return Run(pData, (b, register) => {
				if (next && b.Cursor == null) {
					return Result(NOTFOUND);
				}
				Int32 key = KeyField(b.Type);
				return Load(b, register.Find(r => !next || Comparer.Default.Compare(r.Get<object>(key), b.Cursor) > 0));
			});
		}
		
		static ADKERROR Replace(Int32 pData, Boolean delete)
		{
			return Run(pData, (b, register) => {
				Int32 i = register.IndexOf(Stored(b, register));
				if (i < 0) {
					return Result(NOTFOUND);
				}
				register.RemoveAt(i);
				if (!delete) {
					register.Add(b.Rec.Copy());
				}
				return Save(b.Type, register);
			});
		}
		
		/// <summary>
		/// Keeps the register in key order and writes the whole company to its data file.
		/// </summary>
		static ADKERROR Save(Int32 type, List<Record> register)
		{
			Int32 key = KeyField(type);
			register.Sort((x, y) => Comparer.Default.Compare(x.Get<object>(key), y.Get<object>(key)));
			using (FileStream s = File.Create(dataFile)) {
				serializer.WriteObject(s, company);
			}
			return Result(0);
		}
		#endregion
	}
}
