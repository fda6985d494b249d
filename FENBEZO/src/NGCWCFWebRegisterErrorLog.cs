/*
 * Reports a client error to the server. It posts as form fields the device, graphics, OS and
 * processor details and the stack trace from an FLErrorInformation, along with an error number and
 * a comment string. Unlike the other requests, it never checks the reply's ErrorCode. A reply that
 * parses and a transport failure both call CompleteSendServer, while a reply that fails to parse
 * calls nothing.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultRegisterErrorLog
{
	public	int		ErrorCode			{	get;	set;	}
}

public	class NGCWCFWebRegisterErrorLog : FLWCFWeb
{
	FLErrorInformation	errorInfo	=	null;
	int	errorNo	=	0; 
	string commnent	=	"";

	public NGCWCFWebRegisterErrorLog(FLErrorInformation errorInfo, int errorNo, string commnent)
	{
		this.errorInfo	=	errorInfo;
		this.errorNo	=	errorNo;
		this.commnent	=	commnent;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		// errorInfo is dereferenced here with no null check, so the constructor must receive a
		// non-null FLErrorInformation.
		form.Add("deviceModel",				errorInfo.m_DeviceModel);
		form.Add("graphicsDeviceName",		errorInfo.m_GraphicsDeviceName);
		form.Add("graphicsDeviceVendor",	errorInfo.m_GraphicsDeviceVendor);
		form.Add("operatingSystem",			errorInfo.m_OperatingSystem);
		form.Add("processorType",			errorInfo.m_ProcessorType);
		form.Add("stackTrace",				errorInfo.m_StackTrace);
		form.Add("errno",					errorNo);
		form.Add("commnent",				commnent);

		return	true;
	}

	protected	override	void OnSuccess ( string resultText )
	{
		NGCWCFWebResultRegisterErrorLog	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultRegisterErrorLog>.GetData(resultText, ref result))
		{
			NGCErrorCodeMgr.Instance.CompleteSendServer();
		}
	}

	/// <summary>
	/// Calling CompleteSendServer here too makes a failed send end the report the same way a parsed
	/// reply does.
	/// </summary>
	protected	override	void OnFail ( string err )
	{
		NGCErrorCodeMgr.Instance.CompleteSendServer();
	}
}
