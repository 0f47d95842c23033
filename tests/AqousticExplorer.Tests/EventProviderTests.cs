/*
 * Builds the CLR-generated event provider for the document's COM events over a fake document that
 * is also its own connection point, then checks how handlers map to sinks. Adding a handler
 * advises one sink on the fake. Raising events on every advised sink shows which handler each sink
 * reaches. Removing one handler, or disposing the provider, must unadvise exactly the matching
 * cookies.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using OpiumLib;
using Xunit;

namespace AqousticExplorer.Tests
{
	/// <summary>
	/// The document's events as the CLR's COM event hookup reaches them: through
	/// _IDocumentEvents_EventProvider on the document's connection point, built here.
	/// </summary>
	public class EventProviderTests
	{
		/// <summary>
		/// Fake document: FindConnectionPoint hands back the object itself, and Sinks records each
		/// advised sink under its cookie so the test can raise events on it directly.
		/// </summary>
		class Document : IConnectionPointContainer, IConnectionPoint
		{
			public Dictionary<int, _IDocumentEvents> Sinks = new Dictionary<int, _IDocumentEvents>();
			int cookie;

			public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
			{
				Assert.Equal(typeof(_IDocumentEvents).GUID, riid);
				ppCP = this;
			}

			public void Advise(object pUnkSink, out int pdwCookie)
			{
				// Cookies count up from 1, so the first handler added gets cookie 1 and the second
				// gets 2. The assertion after the removal relies on this order.
				pdwCookie = ++this.cookie;
				this.Sinks[pdwCookie] = (_IDocumentEvents)pUnkSink;
			}

			public void Unadvise(int dwCookie)
			{
				// Unadvising a cookie that was never given out, or was already removed, fails the
				// test.
				Assert.True(this.Sinks.Remove(dwCookie));
			}

			/// <summary>
			/// The provider is never expected to call these members here; reaching one throws and
			/// fails the test.
			/// </summary>
			public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
			public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
			public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
			public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
		}

		[Fact]
		public void EachHandlerGetsItsOwnSinkAndRemoveUnadvisesOnlyThatOne()
		{
			Document doc = new Document();
			// The event provider type is not public, so it is looked up by name in the assembly
			// that holds the sink helper and created through its constructor taking the container.
			Type type = typeof(_IDocumentEvents_SinkHelper).Assembly.GetType("OpiumLib._IDocumentEvents_EventProvider");
			_IDocumentEvents_Event events = (_IDocumentEvents_Event)Activator.CreateInstance(type, doc);
			List<string> seen = new List<string>();
			_IDocumentEvents_SelectedCRVEventHandler selected = (name, depth) => seen.Add(name + " " + depth);
			_IDocumentEvents_BeforeCloseEventHandler closing = () => seen.Add("close");

			events.SelectedCRV += selected;
			events.BeforeClose += closing;
			// Each handler gets a sink of its own, so two handlers give two cookies rather than
			// one shared sink.
			Assert.Equal(2, doc.Sinks.Count);
			foreach (_IDocumentEvents sink in doc.Sinks.Values)
			{
				sink.SelectedCRV("T1P", 1000.5);
				sink.BeforeClose();
			}
			// Both events are raised on both sinks, yet only two entries appear. A sink therefore
			// passes on only the event whose handler it was created for.
			Assert.Equal(new[] { "T1P 1000.5", "close" }, seen);

			events.SelectedCRV -= selected;
			// Removing the SelectedCRV handler unadvises only its cookie 1; the BeforeClose sink
			// under cookie 2 stays.
			Assert.Equal(new[] { 2 }, doc.Sinks.Keys);

			((IDisposable)events).Dispose();
			Assert.Empty(doc.Sinks);
		}
	}
}
