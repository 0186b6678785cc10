using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using DordeZa.CommonControls.HelperClasses;
using DordeZa.CommonControls.LoadFamilies;
using DordeZa.CommonControls.UI.TreeConfiguration.Classes;
using DordeZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DordeZa.Wpf.Extensions.Base;
using DordeZa.Wpf.Extensions.ObservableCollections;
using Xunit;

namespace DordeZa.Tests
{
    public class CommonControlsTests
    {
        public class Family
        {
            public string Name { get; set; }
            public int Year { get; set; }
        }

        [Fact]
        public void JsonDeserializerReadsStringsFilesAndUrls()
        {
            Assert.Equal(2024, JsonDeserializer<Family>.DeserializeJson("{\"Name\":\"Bars\",\"Year\":2024}").Year);
            Assert.Null(JsonDeserializer<Family>.DeserializeJson("{not json"));
            Assert.Equal("{\"Name\":\"A\",\"Year\":1}", JsonDeserializer<Family>.Serialize(new Family { Name = "A", Year = 1 }));

            var path = Path.GetTempFileName();
            File.WriteAllText(path, "[{\"Name\":\"A\"},{\"Name\":\"B\"}]");
            Assert.Equal(2, JsonDeserializer<Family>.DeserializeJsonFromPathList(path).Count);
            File.WriteAllText(path, "{\"Name\":\"C\"}");
            Assert.Equal("C", JsonDeserializer<Family>.DeserializeJsonFromPath(path).Name);

            var port = FreePort();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var serve = Task.Run(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var context = listener.GetContext();
                    var body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/good" ? "{\"Name\":\"Web\"}" : "<html>");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            Assert.Equal("Web", JsonDeserializer<Family>.DeserializeJsonFromUrl($"http://127.0.0.1:{port}/good").Name);
            Assert.Null(JsonDeserializer<Family>.DeserializeJsonFromUrl($"http://127.0.0.1:{port}/bad"));
            Assert.True(serve.Wait(5000));
        }

        private static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        [Fact]
        public void SelectItemModelNeverHasBothFlags()
        {
            var model = new SelectItemModel<string>("x", true, false);
            model.IsSelectedWebLoad = true;
            Assert.False(model.IsSelectedLoad);
            model.IsSelectedLoad = true;
            Assert.False(model.IsSelectedWebLoad);
            model.IsSelectedLoad = false;
            Assert.False(model.IsSelectedWebLoad);

            var both = new SelectItemModel<string>("y", true, true);
            Assert.Equal((false, true), (both.IsSelectedLoad, both.IsSelectedWebLoad));
        }

        [Fact]
        public void ReplacingTheItemsNotifies()
        {
            var list = new MultiSelectItemsWithColumnCaptions<string>();
            var changed = new List<string>();
            ((INotifyPropertyChanged)list).PropertyChanged += (_, e) => changed.Add(e.PropertyName);
            list.Items.Add(new SelectItemModel<string>("a", true, false));
            Assert.Empty(changed);
            list.Items = new List<SelectItemModel<string>>();
            Assert.Equal(new[] { "Items" }, changed);
        }

        private class GuardedModel : ViewModelBase
        {
            public bool Busy;
            public override bool CanClose(object parameter) => !Busy;
        }

        [Fact]
        public void ViewModelClosesItsViewThroughTheCloseEvent()
        {
            var model = new GuardedModel();
            var results = new List<bool>();
            Action<bool> view = null;
            view = r => { results.Add(r); model.Close -= view; };
            model.Close += view;

            model.Busy = true;
            Assert.False(model.CanClose(null));
            model.Busy = false;
            model.CloseView(false);
            model.CloseView(true);
            Assert.Equal(new[] { false }, results);
        }

        [Fact]
        public void TreeWindowKeepsNodesInTheOrderAdded()
        {
            var configuration = new object();
            var model = new TreeWindowVM(configuration);
            var tab = new TreeWindowTabs("Covers", "CoversTab") { Data = configuration };
            var first = new TreeViewNodeProvider("Common", new ObservableCollectionEx<ITreeViewTabProvider> { tab }, "Common");
            var second = new TreeViewNodeProvider("Openings", new ObservableCollectionEx<ITreeViewTabProvider>(), "Opening");
            model.TreeNodes.Add(first);
            model.TreeNodes.Add(second);
            Assert.Equal(new[] { "Common", "Opening" }, new[] { model.TreeNodes[0].Name, model.TreeNodes[1].Name });
            Assert.Same(configuration, model.Configuration);
        }
    }
}
