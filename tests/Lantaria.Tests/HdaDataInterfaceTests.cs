using System;
using System.IO;
using System.Reflection;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Hda;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using Xunit;

namespace Lantaria.Tests
{
    public class HdaDataInterfaceTests
    {
        [Fact]
        public void AClosedFileHasNoDataRange()
        {
            var dataInterface = new HdaDataInterface(new HdaDataInterfaceIdentifier(Path.Combine(Path.GetTempPath(), "closed.hda")));

            Assert.False(dataInterface.HistoricalDataProvider.TryGetDataRange(out var dataRange));
            Assert.Null(dataRange);
        }

        [Fact]
        public void AReadStoppedFromItsDataHandlerEnds()
        {
            var readerType = typeof(HdaDataInterface).Assembly.GetType("ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.HdaItemAsyncReader`2").MakeGenericType(typeof(ILantariaStateItem), typeof(MemoryStream));
            var readNothing = Delegate.CreateDelegate(readerType.GetNestedType("NextReadPerformer").MakeGenericType(typeof(ILantariaStateItem), typeof(MemoryStream)), typeof(HdaDataInterfaceTests).GetMethod(nameof(ReadNothing), BindingFlags.NonPublic | BindingFlags.Static));
            var reader = (IDisposable)Activator.CreateInstance(readerType, Guid.NewGuid(), readNothing, null, new MemoryStream());
            var started = new ManualResetEventSlim();
            var stopped = new ManualResetEventSlim();
            readerType.GetEvent("OnDataReceived").AddEventHandler(reader, new EventHandler<HistoricalItemReceivedEventArgs<ILantariaStateItem>>((sender, args) =>
            {
                started.Wait();
                reader.Dispose();
                stopped.Set();
            }));

            readerType.GetMethod("Start").Invoke(reader, null);
            started.Set();

            Assert.True(stopped.Wait(TimeSpan.FromSeconds(10)));
        }

        private static bool ReadNothing(MemoryStream reader, out ILantariaStateItem item)
        {
            item = null;
            return false;
        }
    }
}
