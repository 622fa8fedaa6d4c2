public partial class CliProto
{
	public class CS_SHOP_GATCHA_RETRY_ALL_REQ : CMessage
	{
		/// <summary>
		/// Numbers are not contiguous across groups (3349 to 3351, then 3500, 3520, 3530 and
		/// onward), and each class's constructor writes its own number into the inherited id.
		/// </summary>
		public static ushort static_id = 3349;

		public CS_SHOP_GATCHA_RETRY_ALL_REQ()
		{
			id = static_id;
		}

	}

	public class CS_SHOP_GATCHA_PROVIDE_REQ : CMessage
	{
		public static ushort static_id = 3350;

		public CS_SHOP_GATCHA_PROVIDE_REQ()
		{
			id = static_id;
		}

		public int m_GatchaId;
	}

	public class SC_SHOP_GATCHA_PROVIDE_ACK : CMessage
	{
		public static ushort static_id = 3351;

		public SC_SHOP_GATCHA_PROVIDE_ACK()
		{
			id = static_id;
		}

		public int m_ResultCode;
	}

	public class SC_VIP_INFO_NTF : CMessage
	{
		public static ushort static_id = 3500;

		public SC_VIP_INFO_NTF()
		{
			id = static_id;
		}

		public int m_VIPLevel;
		public int m_GMLevel;
		public byte m_ChangeLevel;
		/// <summary>
		/// Allocated at full capacity, so every instance holds MAX_GOOGLE_LICENSE_KEY_LEN bytes
		/// whether or not a key has been set.
		/// </summary>
		public byte[] m_LicenseKey = new byte[HeaderProto.MAX_GOOGLE_LICENSE_KEY_LEN];
	}

	public class SC_VIP_RMBINFO_NTF : CMessage
	{
		public static ushort static_id = 3501;

		public SC_VIP_RMBINFO_NTF()
		{
			id = static_id;
		}

		public int m_RMBCount;
		public int m_RMBSum;
		public HeaderProto.SRPay m_PayProductList = new HeaderProto.SRPay();
	}

	public class SC_VIP_MONTHCARD_NTF : CMessage
	{
		public static ushort static_id = 3520;

		public SC_VIP_MONTHCARD_NTF()
		{
			id = static_id;
		}

		public int m_MonthCardCount;
		/// <summary>
		/// The array length is fixed at MAX_MONTHCARD_COUNT, and m_MonthCardCount is a separate
		/// value, so the array's Length never changes with the count. Creating the array runs no
		/// constructor for its elements.
		/// </summary>
		public HeaderProto.MonthCardInfo[] m_MonthCardInfos = new HeaderProto.MonthCardInfo[HeaderProto.MAX_MONTHCARD_COUNT];
	}

	public class CS_VIP_MONTHCARD_GETITEM_REQ : CMessage
	{
		public static ushort static_id = 3521;

		public CS_VIP_MONTHCARD_GETITEM_REQ()
		{
			id = static_id;
		}

		public int m_UId;
	}

	public class SC_VIP_MONTHCARD_GETITEM_ACK : CMessage
	{
		public static ushort static_id = 3522;

		public SC_VIP_MONTHCARD_GETITEM_ACK()
		{
			id = static_id;
		}

		public int m_Result;
		/// <summary>
		/// Carries m_UId back beside the result, so a handler has the card's id without keeping the
		/// request.
		/// </summary>
		public int m_UId;
	}

	public class CS_VIP_FIRST_PAY_GIFT_REQ : CMessage
	{
		public static ushort static_id = 3530;

		public CS_VIP_FIRST_PAY_GIFT_REQ()
		{
			id = static_id;
		}

	}

	public class SC_VIP_FIRST_PAY_GIFT_ACK : CMessage
	{
		public static ushort static_id = 3531;

		public SC_VIP_FIRST_PAY_GIFT_ACK()
		{
			id = static_id;
		}

		public int m_Result;
	}

	public class SC_VIP_FIRST_PAY_GIFT_NTF : CMessage
	{
		public static ushort static_id = 3532;

		public SC_VIP_FIRST_PAY_GIFT_NTF()
		{
			id = static_id;
		}

		public byte m_CanGetGift;
		public byte m_FirstBuy;
	}

	public class SC_VIP_PAY_NTF : CMessage
	{
		public static ushort static_id = 3533;

		public SC_VIP_PAY_NTF()
		{
			id = static_id;
		}

		public ulong m_AccountId;
		/// <summary>
		/// The two order numbers and the product share the MAX_PAY_PRODUCT_LEN_LM size, while the
		/// extension buffer uses MAX_PAY_EXTEND_LEN_LM. All four are fixed-size byte buffers
		/// allocated with each message, not strings.
		/// </summary>
		public byte[] m_OrderNo = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
		public byte[] m_GameOrderNo = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
		public byte[] m_Product = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
		public byte[] m_Extend = new byte[HeaderProto.MAX_PAY_EXTEND_LEN_LM];
		public ulong m_Time;
		public int m_AddCash;
		public int m_MonthCardId;
	}

	public class CS_VIP_HONGBAO_REQ : CMessage
	{
		public static ushort static_id = 3540;

		public CS_VIP_HONGBAO_REQ()
		{
			id = static_id;
		}

		public HeaderProto.SVIPHongbaoReq m_Info = new HeaderProto.SVIPHongbaoReq();
	}

	public class SC_VIP_HONGBAO_NTF : CMessage
	{
		public static ushort static_id = 3541;

		public SC_VIP_HONGBAO_NTF()
		{
			id = static_id;
		}

		public HeaderProto.SVIPHongbaoNtf m_Info = new HeaderProto.SVIPHongbaoNtf();
	}

	public class CS_VIP_HONGBAO_RECEIVE_REQ : CMessage
	{
		public static ushort static_id = 3542;

		public CS_VIP_HONGBAO_RECEIVE_REQ()
		{
			id = static_id;
		}

		public HeaderProto.SVIPHongbaoReceiveReq m_Info = new HeaderProto.SVIPHongbaoReceiveReq();
	}

	public class SC_VIP_HONGBAO_RECEIVE_ACK : CMessage
	{
		public static ushort static_id = 3543;

		public SC_VIP_HONGBAO_RECEIVE_ACK()
		{
			id = static_id;
		}

		public HeaderProto.SVIPHongbaoReceiveAck m_Info = new HeaderProto.SVIPHongbaoReceiveAck();
	}

	public class CS_VIP_PAYINFO_REQ : CMessage
	{
		public static ushort static_id = 3550;

		public CS_VIP_PAYINFO_REQ()
		{
			id = static_id;
		}

		public int m_Len;
		/// <summary>
		/// This buffer is always MAX_PAYINFO_LEN bytes long whatever it holds, and m_Len is a
		/// separate integer beside it.
		/// </summary>
		public byte[] m_PayInfo = new byte[HeaderProto.MAX_PAYINFO_LEN];
	}

	public class SC_VIP_PAYINFO_ACK : CMessage
	{
		public static ushort static_id = 3551;

		public SC_VIP_PAYINFO_ACK()
		{
			id = static_id;
		}

		public int m_Result;
	}

	public class CS_VIP_PACKAGE_REQ : CMessage
	{
		public static ushort static_id = 3552;

		public CS_VIP_PACKAGE_REQ()
		{
			id = static_id;
		}

		public int m_Count;
		/// <summary>
		/// Sized by the CliProto constant MAX_GUERILLA_IN_LEVEL rather than a HeaderProto one. This
		/// is the same bound the reply's m_PackageInfo uses, so a reply has room for as many
		/// entries as a request can name.
		/// </summary>
		public int[] m_PackageID = new int[MAX_GUERILLA_IN_LEVEL];
	}

	public class SC_VIP_PACKAGE_ACK : CMessage
	{
		public static ushort static_id = 3553;

		public SC_VIP_PACKAGE_ACK()
		{
			id = static_id;
		}

		public int m_Count;
		public HeaderProto.PackageInfo[] m_PackageInfo = new HeaderProto.PackageInfo[MAX_GUERILLA_IN_LEVEL];
	}

	public class CS_PAY_BEGIN_REQ : CMessage
	{
		public static ushort static_id = 3560;

		public CS_PAY_BEGIN_REQ()
		{
			id = static_id;
		}

		/// <summary>
		/// The product id travels as a fixed byte buffer of MAX_PAY_PRODUCT_LEN_LM bytes, and the
		/// begin reply returns it together with a tracking code of the same size.
		/// </summary>
		public byte[] m_ProductID = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
	}

	public class SC_PAY_BEGIN_ACK : CMessage
	{
		public static ushort static_id = 3561;

		public SC_PAY_BEGIN_ACK()
		{
			id = static_id;
		}

		public int m_Result;
		public byte[] m_TrackingCode = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
		public byte[] m_ProductID = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
	}

	public class CS_PAY_END_REQ : CMessage
	{
		public static ushort static_id = 3562;

		public CS_PAY_END_REQ()
		{
			id = static_id;
		}

		/// <summary>
		/// Has the same tracking code field as SC_PAY_BEGIN_ACK, plus an order id. m_Receipt uses
		/// the MAX_PAYINFO_LEN bound it shares with m_PayInfo.
		/// </summary>
		public byte[] m_TrackingCode = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
		public byte[] m_OrderID = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
		public byte[] m_Receipt = new byte[HeaderProto.MAX_PAYINFO_LEN];
	}

	public class SC_PAY_END_ACK : CMessage
	{
		public static ushort static_id = 3563;

		public SC_PAY_END_ACK()
		{
			id = static_id;
		}

		public int m_Result;
	}

	public class SC_PAY_PRODUCT_INFO_NTF : CMessage
	{
		/// <summary>
		/// This number follows 3563, and no class here uses 3564.
		/// </summary>
		public static ushort static_id = 3565;

		public SC_PAY_PRODUCT_INFO_NTF()
		{
			id = static_id;
		}

		public int m_Count;
		/// <summary>
		/// Holds up to MAX_SHOP_GOODS_COUNT entries, and m_Count is carried separately from the
		/// fixed array length.
		/// </summary>
		public HeaderProto.SProductInfo[] m_ProductInfo = new HeaderProto.SProductInfo[HeaderProto.MAX_SHOP_GOODS_COUNT];
	}

	public class SC_PAY_VERIFYING_NTF : CMessage
	{
		public static ushort static_id = 3566;

		public SC_PAY_VERIFYING_NTF()
		{
			id = static_id;
		}

		/// <summary>
		/// Both ids use the same fixed buffer size as the pay begin and end messages.
		/// </summary>
		public byte[] m_OrderID = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
		public byte[] m_ProductID = new byte[HeaderProto.MAX_PAY_PRODUCT_LEN_LM];
	}
}
