// Заглушка ОПИУМа: канал .NET Remoting внутри процесса, через который Mono доставляет вызовы
// OpiumLib.ApplicationClass приложению-заглушке вместо COM.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;

namespace OpiumStandIn
{
	internal class InProcessChannel : IChannelSender
	{
		public const string Scheme = "opium";

		public string ChannelName
		{
			get { return Scheme; }
		}

		public int ChannelPriority
		{
			get { return 1; }
		}

		public string Parse(string url, out string objectURI)
		{
			objectURI = url;
			return url.StartsWith(Scheme + ":") ? url : null;
		}

		public IMessageSink CreateMessageSink(string url, object remoteChannelData, out string objectURI)
		{
			objectURI = url;
			return url != null && url.StartsWith(Scheme + ":") ? new ApplicationSink() : null;
		}
	}

	/// <summary>
	/// Вызывает у приложения-заглушки член с именем из сообщения (set_Visible, get_ActiveDocument,
	/// Beep) и возвращает его результат или исключение, как вернул бы COM-вызов.
	/// </summary>
	internal class ApplicationSink : IMessageSink
	{
		public IMessageSink NextSink
		{
			get { return null; }
		}

		public IMessage SyncProcessMessage(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			try
			{
				if (Program.Running == null)
				{
					// REGDB_E_CLASSNOTREG: ОПИУМ не установлен
					throw new COMException("Класс ОПИУМа не зарегистрирован", unchecked((int)0x80040154));
				}
				object ret = typeof(OpiumApplication).GetMethod(call.MethodName).Invoke(Program.Running, call.Args);
				return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
			}
			catch (TargetInvocationException e)
			{
				return new ReturnMessage(e.InnerException, call);
			}
			catch (Exception e)
			{
				return new ReturnMessage(e, call);
			}
		}

		public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
		{
			throw new NotSupportedException();
		}
	}
}
