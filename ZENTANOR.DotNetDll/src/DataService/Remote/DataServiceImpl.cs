/*
 * Client-side proxy for a service that covers files, directories, Windows services, programs,
 * shared folders and accounts. Each public method casts the base class's _tp object to
 * DataServiceImpl, calls the method of the same name with the same arguments, and returns that
 * result untouched. The class holds no state of its own, so _tp must be filled before the first
 * call; while it is null, every call throws NullReferenceException. SoapType fixes the XML
 * namespaces used to serialize the type, each SoapMethod gives a SOAP action ending in '#' plus
 * the method name, and ComVisible exposes the class to COM.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Runtime.Remoting.Services;
using System.Runtime.InteropServices;

namespace ZENTANOR.DotNetDll.DataService.Remote
{
	/// <summary>
	/// 提供对象:DataServiceImpl 的基本服务,该服务在指定的WEB服务器上运行.
	/// </summary>
	[ComVisible(true)]
	[SoapType(XmlNamespace="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService/ZENTANOR.Services.DataService%2C%20Version%3D1.0.0.0%2C%20Culture%3Dneutral%2C%20PublicKeyToken%3Dnull", XmlTypeNamespace="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService/ZENTANOR.Services.DataService%2C%20Version%3D1.0.0.0%2C%20Culture%3Dneutral%2C%20PublicKeyToken%3Dnull")]
	public class DataServiceImpl : RemotingClientProxy
	{
		/// <summary>
		///  示例透明代理的构造函数
		/// </summary>
		public DataServiceImpl() {}
		
		/// <summary>提供此对象的已配置对象或代理。<seealso cref="System.Runtime.Remoting.Services.RemotingClientProxy.ConfiguredServer"/></summary> 
		public object RemotingReference { get { 	return _tp; } }

		

		/// <summary>
		/// 激活 -> 是否正常运行? True - 是; False -　没有
		/// </summary>
		/// <returns>True/False</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#CanOpened")]
		public Boolean CanOpened()
		{
			// No data is sent. The bool is whatever the proxied object reports, and any exception
			// from the call reaches the caller, because nothing here catches it.
			return ((DataServiceImpl)_tp).CanOpened();
		}

		
		/// <summary>
		/// 取得连接字符串 -> 取得连接字符串
		/// </summary>
		/// <param name="strValidate">验证码</param>
		/// <returns>连接字符串</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetConnectString")]
		public String GetConnectString(String strValidate)
		{
			// strValidate is passed on unchecked and unaltered, and the connection string comes
			// back exactly as the other side produced it, null included.
			return ((DataServiceImpl)_tp).GetConnectString(strValidate);
		}

		
		/// <summary>
		/// 判断指定的文件是否存在 -> 是否文件存在. True - 文件存在;False - 文件不存在.
		/// </summary>
		/// <param name="strFullFileName">完整的文件路径</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#ExistsFile")]
		public Boolean ExistsFile(String strFullFileName)
		{
			// The path is not resolved or normalized here; it reaches the proxied object exactly
			// as the caller wrote it.
			return ((DataServiceImpl)_tp).ExistsFile(strFullFileName);
		}

		
		/// <summary>
		/// 获取文件长度 -> 文件长度????如果文件不存在返回0
		/// </summary>
		/// <param name="strFullFileName">完整的文件路径</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetFileLength")]
		public Int64 GetFileLength(String strFullFileName)
		{
			// Nothing is cached, so every call asks the proxied object again and repeated calls
			// can return different lengths.
			return ((DataServiceImpl)_tp).GetFileLength(strFullFileName);
		}

		
		/// <summary>
		/// 上载文件
		/// </summary>
		/// <param name="strFullFileName">完整的文件路径</param>
		/// <param name="buffer">二进制流</param>
		/// <param name="uploadMode">上载模式.0 - Create,覆盖方式;1 - Append,增量方式,从文件尾部添加数据.</param>
		/// <returns>返回文件描述信息</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#UploadFile")]
		public String UploadFile(String strFullFileName, Byte[] buffer, int uploadMode)
		{
			// buffer goes out as given, neither copied nor split. uploadMode is a raw int with no
			// range check, so values other than 0 and 1 reach the other side unfiltered.
			return ((DataServiceImpl)_tp).UploadFile(strFullFileName, buffer, uploadMode);
		}

		
		/// <summary>
		/// 上载压缩的文件
		/// </summary>
		/// <param name="strFullFileName">完整的文件路径</param>
		/// <param name="buffer">压缩后的二进制流</param>
		/// <param name="uploadMode">上载模式.0 - Create,覆盖方式;1 - Append,增量方式,从文件尾部添加数据.</param>
		/// <returns>返回文件描述信息</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#UploadFileSrc")]
		public String UploadFileSrc(String strFullFileName, Byte[] buffer, int uploadMode)
		{
			// No compression happens on this side and the bytes are sent exactly as supplied, so
			// any compressing must be done by the caller before this call.
			return ((DataServiceImpl)_tp).UploadFileSrc(strFullFileName, buffer, uploadMode);
		}

		
		/// <summary>
		/// 下载文件
		/// </summary>
		/// <param name="strFullFileName">完整的文件路径</param>
		/// <param name="intReadCount">读取的字节数.当读取字节数相同时,该系统会锁定指定的文件.</param>
		/// <returns>二进制流</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#DownloadFile")]
		public Byte[] DownloadFile(String strFullFileName, int intReadCount)
		{
			// intReadCount is forwarded without validation. The returned array, possibly null, is
			// passed back with no length check, so nothing here ensures it holds intReadCount
			// bytes.
			return ((DataServiceImpl)_tp).DownloadFile(strFullFileName, intReadCount);
		}

		
		/// <summary>
		/// 下载文件 -> System.Byte[]
		/// </summary>
		/// <param name="strFullFileName">完整的文件路径</param>
		/// <param name="intReadCount">读取的字节数.当读取字节数相同时,该系统会锁定指定的文件.</param>
		/// <returns>二进制流</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#DownloadFileSrc")]
		public Byte[] DownloadFileSrc(String strFullFileName, int intReadCount)
		{
			// Same arguments and return type as DownloadFile, but a separate SOAP action, so the
			// two are distinct operations on the far side. This proxy adds no processing to
			// either.
			return ((DataServiceImpl)_tp).DownloadFileSrc(strFullFileName, intReadCount);
		}

		
		/// <summary>
		/// 释放对象
		/// </summary>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#Dispose")]
		public virtual void Dispose()
		{
			((DataServiceImpl)_tp).Dispose();
		}

		
		/// <summary>
		/// 删除文件
		/// </summary>
		/// <param name="strFullFileName">完整的文件路径</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#DeleteFile")]
		public String DeleteFile(String strFullFileName)
		{
			// The result is a string, not a bool; this layer gives its content no meaning and
			// returns it unchanged.
			return ((DataServiceImpl)_tp).DeleteFile(strFullFileName);
		}

		
		/// <summary>
		/// 获取驱动器空间 -> 空间的字节数
		/// </summary>
		/// <param name="strDriveName">C\E\F等</param>
		/// <returns>返回驱动器的剩余空间</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetDriveSpace")]
		public Int64 GetDriveSpace(String strDriveName)
		{
			// strDriveName is sent verbatim. No colon or backslash is added or trimmed here, so
			// the caller must supply the form the far side expects.
			return ((DataServiceImpl)_tp).GetDriveSpace(strDriveName);
		}

		
		/// <summary>
		/// 复制文件
		/// </summary>
		/// <param name="strSrcFullFileName">源文件</param>
		/// <param name="strTargetFullFileName">目标文件</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#CopyFile")]
		public String CopyFile(String strSrcFullFileName, String strTargetFullFileName)
		{
			// Both paths are forwarded in source, target order; swapping them here would reverse
			// the direction of the copy.
			return ((DataServiceImpl)_tp).CopyFile(strSrcFullFileName, strTargetFullFileName);
		}

		
		/// <summary>
		/// 复制文件
		/// </summary>
		/// <param name="strSrcFullFileName">源文件</param>
		/// <param name="strTargetFullFileName">目标文件</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#CopyFileEncryptToDecrypt")]
		public String CopyFileEncryptToDecrypt(String strSrcFullFileName, String strTargetFullFileName)
		{
			// Same parameter order as CopyFile; only the SOAP action differs, and it selects the
			// other copy operation.
			return ((DataServiceImpl)_tp).CopyFileEncryptToDecrypt(strSrcFullFileName, strTargetFullFileName);
		}

		
		/// <summary>
		/// 复制文件
		/// </summary>
		/// <param name="strSrcFullFileName">源文件</param>
		/// <param name="strTargetFullFileName">目标文件</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#CopyFileDecryptToEncrypt")]
		public String CopyFileDecryptToEncrypt(String strSrcFullFileName, String strTargetFullFileName)
		{
			// A third copy variant with the same two path arguments. Since the arguments look
			// identical, only this SOAP action decides which operation runs.
			return ((DataServiceImpl)_tp).CopyFileDecryptToEncrypt(strSrcFullFileName, strTargetFullFileName);
		}

		
		/// <summary>
		/// 创建目录 -> 是否目录存在或创建成功
		/// </summary>
		/// <param name="strDirectoryName">目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#CreateDirectory")]
		public Boolean CreateDirectory(String strDirectoryName)
		{
			// The bool is the proxied object's answer; no local directory is created or checked by
			// this call.
			return ((DataServiceImpl)_tp).CreateDirectory(strDirectoryName);
		}

		
		/// <summary>
		/// 删除目录 -> 是否删除成功
		/// </summary>
		/// <param name="strDirectoryName">目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#DeleteDirectory")]
		public Boolean DeleteDirectory(String strDirectoryName)
		{
			// There is no recursion or confirmation flag in this signature, so whatever deletion
			// rules apply are left to the object behind _tp.
			return ((DataServiceImpl)_tp).DeleteDirectory(strDirectoryName);
		}

		
		/// <summary>
		/// 取得子目录名 -> 子目录名数组
		/// </summary>
		/// <param name="strDirectoryName">指定的目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetDirectories")]
		public String[] GetDirectories(String strDirectoryName)
		{
			// The array arrives from the proxied call and is returned as is. It is not sorted or
			// filtered here and may be null or empty.
			return ((DataServiceImpl)_tp).GetDirectories(strDirectoryName);
		}

		
		/// <summary>
		/// 取得指定目录下的文件名 -> 指定目录下的文件名
		/// </summary>
		/// <param name="strDirectoryName">指定的目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetFiles")]
		public String[] GetFiles(String strDirectoryName)
		{
			// Like GetDirectories, the file name array is passed straight back with no null or
			// empty check.
			return ((DataServiceImpl)_tp).GetFiles(strDirectoryName);
		}

		
		/// <summary>
		/// 取得子目录路径 -> 子目录路径
		/// </summary>
		/// <param name="strDirectoryName">指定的目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetAllDirectories")]
		public String[] GetAllDirectories(String strDirectoryName)
		{
			// Same argument and return type as GetDirectories; only the SOAP action tells the two
			// apart.
			return ((DataServiceImpl)_tp).GetAllDirectories(strDirectoryName);
		}

		
		/// <summary>
		/// 取得目录和子目录下的文件名(完整的路径)
		/// </summary>
		/// <param name="strDirectoryName">指定的目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetAllFiles")]
		public String[] GetAllFiles(String strDirectoryName)
		{
			// The path strings are whatever the proxied object returns; nothing here joins, checks
			// or shortens them.
			return ((DataServiceImpl)_tp).GetAllFiles(strDirectoryName);
		}

		
		/// <summary>
		/// 获取目录总数
		/// </summary>
		/// <param name="strDirectoryName">指定的目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetDirectoryCount")]
		public int GetDirectoryCount(String strDirectoryName)
		{
			// The count is computed by the proxied object; this proxy neither lists directories
			// itself nor caches the number.
			return ((DataServiceImpl)_tp).GetDirectoryCount(strDirectoryName);
		}

		
		/// <summary>
		/// 获取文件总数
		/// </summary>
		/// <param name="strDirectoryName">指定的目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetFileCount")]
		public int GetFileCount(String strDirectoryName)
		{
			// The count travels as a 32-bit int, and no conversion or clamping happens on this
			// side.
			return ((DataServiceImpl)_tp).GetFileCount(strDirectoryName);
		}

		
		/// <summary>
		/// 获取数量(树型)
		/// </summary>
		/// <param name="strDirectoryName">指定的目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetAllDirectoryCount")]
		public int GetAllDirectoryCount(String strDirectoryName)
		{
			// Same signature as GetDirectoryCount; the tree-wide count is chosen only by this
			// method's SOAP action.
			return ((DataServiceImpl)_tp).GetAllDirectoryCount(strDirectoryName);
		}

		
		/// <summary>
		/// 获取数量(树型)
		/// </summary>
		/// <param name="strDirectoryName">指定的目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetAllFileCount")]
		public int GetAllFileCount(String strDirectoryName)
		{
			// Counterpart of GetFileCount under its own SOAP action; the argument and result pass
			// through unchanged.
			return ((DataServiceImpl)_tp).GetAllFileCount(strDirectoryName);
		}

		
		/// <summary>
		/// 计算文件MD5
		/// </summary>
		/// <param name="strFullFileName">文件全名称</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#ComputeFileMD5")]
		public String ComputeFileMD5(String strFullFileName)
		{
			// The hash string keeps whatever format the proxied object produces; no hex, case or
			// length conversion is applied here.
			return ((DataServiceImpl)_tp).ComputeFileMD5(strFullFileName);
		}

		
		/// <summary>
		/// 获取图片文件缩略图. -> 出错时返回null
		/// </summary>
		/// <param name="strFullFileName">完整文件名称</param>
		/// <param name="intWidth">宽度</param>
		/// <param name="intHeight">高度</param>
		/// <returns>图片文件缩略图的二进制数据</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetFileThumb")]
		public Byte[] GetFileThumb(String strFullFileName, int intWidth, int intHeight)
		{
			// Width and height are forwarded as given, with no check for zero or negative sizes,
			// and a null result is handed back unchanged.
			return ((DataServiceImpl)_tp).GetFileThumb(strFullFileName, intWidth, intHeight);
		}

		
		/// <summary>
		/// 启动指定的服务
		/// </summary>
		/// <param name="strServiceName">服务名称</param>
		/// <returns>启动是否成功</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#StartService")]
		public Boolean StartService(String strServiceName)
		{
			// The service name goes out untrimmed. The bool reports the proxied object's outcome,
			// and nothing here retries after false.
			return ((DataServiceImpl)_tp).StartService(strServiceName);
		}

		
		/// <summary>
		/// 停止指定的服务
		/// </summary>
		/// <param name="strServiceName">服务名称</param>
		/// <returns>是否停止成功</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#StopService")]
		public Boolean StopService(String strServiceName)
		{
			// Like StartService, one string goes in and one bool comes out, with no waiting or
			// retry added on this side.
			return ((DataServiceImpl)_tp).StopService(strServiceName);
		}

		
		/// <summary>
		/// 重启动指定的服务
		/// </summary>
		/// <param name="strServiceName">服务名称</param>
		/// <returns>是否重启动成功</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#ResetService")]
		public Boolean ResetService(String strServiceName)
		{
			// Has a SOAP action separate from StartService and StopService; this proxy does not
			// build the restart from those two calls.
			return ((DataServiceImpl)_tp).ResetService(strServiceName);
		}

		
		/// <summary>
		/// 启动程序
		/// </summary>
		/// <param name="strFileName">程序的完整路径</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#StartProgram")]
		public Boolean StartProgram(String strFileName)
		{
			// strFileName is forwarded as given; this signature has no way to pass command-line
			// arguments or a working directory.
			return ((DataServiceImpl)_tp).StartProgram(strFileName);
		}

		
		/// <summary>
		/// 停止正在运行的程序
		/// </summary>
		/// <param name="strProcessName">正在运行的程序名称</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#StopProgram")]
		public Boolean StopProgram(String strProcessName)
		{
			// Takes a process name rather than a path, unlike StartProgram; the name and the bool
			// result both pass through unchanged.
			return ((DataServiceImpl)_tp).StopProgram(strProcessName);
		}

		
		/// <summary>
		/// 创建运行该服务器所有程序集的分发包 -> 返回新文件的名称
		/// </summary>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#CreateServerRpds")]
		public String[] CreateServerRpds()
		{
			// No arguments are sent. The string array comes back unchanged and may be null.
			return ((DataServiceImpl)_tp).CreateServerRpds();
		}

		
		/// <summary>
		/// 把指定的目录创建共享 -> 返回共享目录和虚拟路径名称(Shared共享名称;Path虚拟路径;DosPath磁盘实际路径;ErroMsg返回信息;)
		/// </summary>
		/// <param name="strDirectoryPath">本地目录路径</param>
		/// <param name="strDomain">域名(取出计算机名或域名). 默认为computer.</param>
		/// <param name="accounts">指定的用户名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#CreateShareFolder")]
		public String[] CreateShareFolder(String strDirectoryPath, String strDomain, String[] accounts)
		{
			// accounts is forwarded as the same array reference the caller passed, and a null
			// strDomain is not replaced by any default here. The returned array's layout is set
			// entirely by the other side.
			return ((DataServiceImpl)_tp).CreateShareFolder(strDirectoryPath, strDomain, accounts);
		}

		
		/// <summary>
		/// 取消共享文件夹
		/// </summary>
		/// <param name="strDirectoryPath">本地完整目录路径</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#RemoveShareFolder")]
		public String RemoveShareFolder(String strDirectoryPath)
		{
			// Targets the share by local directory path; RemoveShareFolderByName takes the share
			// name instead.
			return ((DataServiceImpl)_tp).RemoveShareFolder(strDirectoryPath);
		}

		
		/// <summary>
		/// 取消共享文件夹
		/// </summary>
		/// <param name="strSharedName">共享名称</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#RemoveShareFolderByName")]
		public String RemoveShareFolderByName(String strSharedName)
		{
			// The share name is passed exactly as given, and no lookup from name to path happens
			// on this side.
			return ((DataServiceImpl)_tp).RemoveShareFolderByName(strSharedName);
		}

		
		/// <summary>
		/// 设置共享文件夹访问权限(完全控制权限)
		/// </summary>
		/// <param name="strDirectoryPath">本地目录路径</param>
		/// <param name="strDomain">域名(取出计算机名或域名). 默认为computer.</param>
		/// <param name="account">用户名(用户Everyone,不能删除,拒绝用户可访问该文件夹)</param>
		/// <param name="deny">是否拒绝</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#SetShareFolderPermissionFull")]
		public String SetShareFolderPermissionFull(String strDirectoryPath, String strDomain, String account, Boolean deny)
		{
			// Unlike SetShareFolderPermission there is no accessMask argument, and deny passes as
			// a plain bool.
			return ((DataServiceImpl)_tp).SetShareFolderPermissionFull(strDirectoryPath, strDomain, account, deny);
		}

		
		/// <summary>
		/// 设置共享文件夹访问权限
		/// </summary>
		/// <param name="strDirectoryPath">本地目录路径</param>
		/// <param name="strDomain">域名(取出计算机名或域名). 默认为computer.</param>
		/// <param name="account">用户名(用户Everyone,不能删除,拒绝用户可访问该文件夹)</param>
		/// <param name="accessMask">用户访问类型</param>
		/// <param name="deny">是否拒绝</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#SetShareFolderPermission")]
		public String SetShareFolderPermission(String strDirectoryPath, String strDomain, String account, UInt32 accessMask, Boolean deny)
		{
			// accessMask is a raw UInt32 forwarded without validation, so any combination of bits
			// reaches the other side.
			return ((DataServiceImpl)_tp).SetShareFolderPermission(strDirectoryPath, strDomain, account, accessMask, deny);
		}

		
		/// <summary>
		/// 删除共享文件夹中指定用户的访问控制项
		/// </summary>
		/// <param name="strDirectoryPath">本地目录路径</param>
		/// <param name="strDomain">域名(取出计算机名或域名). 默认为computer.</param>
		/// <param name="account">用户名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#RemoveShareFolderACEntry")]
		public String RemoveShareFolderACEntry(String strDirectoryPath, String strDomain, String account)
		{
			// Takes the same path, domain and account arguments as the permission setters, but no
			// mask and no deny flag.
			return ((DataServiceImpl)_tp).RemoveShareFolderACEntry(strDirectoryPath, strDomain, account);
		}

		
		/// <summary>
		/// 取得域名下的所有用户列表 -> 取得域名下的所有用户列表
		/// </summary>
		/// <returns>返回域名下的所有用户个数，该方法必须要在域服务器上才可以执行,
		/// 找出匹配的用户列表.</returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetDomainAccounts")]
		public String[] GetDomainAccounts()
		{
			// There is no domain argument, so the caller of this proxy cannot choose which domain
			// is queried; the array is returned unchanged.
			return ((DataServiceImpl)_tp).GetDomainAccounts();
		}

		
		/// <summary>
		/// 获取文件夹安全设置列表 -> 返回信息(格式{0}\{1}类型Allow允许Deny拒绝为{2}\{3}\{4})
		/// </summary>
		/// <param name="strDirectoryPath">指定的目录名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#GetDirectorySecurityInfos")]
		public String[] GetDirectorySecurityInfos(String strDirectoryPath)
		{
			// The strings come back already formatted; no parsing into separate fields happens
			// here.
			return ((DataServiceImpl)_tp).GetDirectorySecurityInfos(strDirectoryPath);
		}

		
		/// <summary>
		/// 是否用户存在 -> 返回是否存在
		/// </summary>
		/// <param name="userDomain">域名(取出计算机名或域名). 默认为computer.</param>
		/// <param name="userName">用户名</param>
		/// <returns></returns>
		[SoapMethod(SoapAction="http://schemas.microsoft.com/clr/nsassem/ZENTANOR.Services.DataService.DataServiceImpl/ZENTANOR.Services.DataService#IsUserExists")]
		public Boolean IsUserExists(String userDomain, String userName)
		{
			// Domain and user name are sent as two separate strings, and this layer does not join
			// them into one qualified name.
			return ((DataServiceImpl)_tp).IsUserExists(userDomain, userName);
		}
		
	}
}
