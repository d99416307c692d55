using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using Example;
using SetTopBox;
using Xunit;
using Zenvatix.SimplSharp.Sky;

// The box's ports are fixed in the code, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The module started as the example starts it, against the box stand-in on 127.0.0.1.</summary>
    public sealed class Rig : IDisposable
    {
        /// <summary>
        /// The last value each output was set to, by name: a boxed int for digital outputs and a
        /// string for string outputs, so tests compare with 0 or 1 and with strings.
        /// </summary>
        public readonly ConcurrentDictionary<string, object> Outputs = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Every key packet received by any box this rig starts, in arrival order; StartBox
        /// subscribes each new box to this same queue, so packets survive a box restart.
        /// </summary>
        public readonly ConcurrentQueue<(int Code, bool Down)> Keys = new ConcurrentQueue<(int, bool)>();
        public SkyQBox Box;
        public ModuleHost Host;
        /// <summary>
        /// Counts each FOUND 1 set, even a repeat of the same value, because DigitalOutput raises
        /// Changed on every set.
        /// </summary>
        private int _foundReports;
        /// <summary>
        /// Finished finding polls, raised from whichever thread sets the output and read by Found
        /// with Volatile.Read.
        /// </summary>
        private int _foundPolls;
        /// <summary>
        /// The poll count the next Found must reach; each Found call raises it by one, whether or
        /// not it succeeds.
        /// </summary>
        private int _foundExpected;

        public Rig(string model = "Q60.1", int remotePort = 49160, string licenceKey = "NOT-A-KEY", ushort holdTime = 500, ushort repeatTime = 300)
        {
            // The box starts before the module, so the module's first poll can already reach it.
            StartBox(model, remotePort);
            Host = new ModuleHost("127.0.0.1", licenceKey, holdTime, repeatTime, (name, value) =>
            {
                Outputs[name] = value;
                lock (Outputs)
                {
                    // A POWERISON ends a finding poll only after exactly two FOUND 1 reports more
                    // than the last counted poll: after the first poll's two reports, 2 == 2*(0+1)
                    // and _foundPolls becomes 1; a later POWERISON 0 from the power key, with
                    // still 2 reports, gives 2 != 4 and is not counted.
                    if (name == "FOUND" && value.Equals(1))
                        _foundReports++;
                    else if (name == "POWERISON" && _foundReports == 2 * (_foundPolls + 1))
                        _foundPolls++;
                }
            });
        }

        public void StartBox(string model, int remotePort)
        {
            // The serial is derived from the model, and the box starts out of standby.
            Box = new SkyQBox(model, "SN-" + model, remotePort, false);
            Box.KeyReceived += (code, down) => Keys.Enqueue((code, down));
            Box.Start();
        }

        public bool Is(string output, object value, int withinMs = 10000)
        {
            // Compares with Equals, so the type must match: 1 matches a digital output's boxed
            // int, but 1L never does.
            return WaitFor(() => Outputs.TryGetValue(output, out object actual) && actual.Equals(value), withinMs);
        }

        /// <summary>
        /// Waits for the end of the poll that finds the box: it reports FOUND 1 when it reads the box
        /// and again after the connect and handshake, then the power state. Keys from then on are sent.
        /// </summary>
        public bool Found(int withinMs = 10000)
        {
            _foundExpected++;
            // The expected count is raised before waiting, so a second call waits for a second
            // finding poll even if it is made long after the box was found again.
            return WaitFor(() => Volatile.Read(ref _foundPolls) >= _foundExpected, withinMs);
        }

        public static bool WaitFor(Func<bool> condition, int withinMs)
        {
            // Checks every 50 ms until the deadline and then once more after it, so withinMs 0
            // makes exactly one immediate check.
            for (DateTime end = DateTime.Now.AddMilliseconds(withinMs); DateTime.Now < end; Thread.Sleep(50))
                if (condition())
                    return true;
            return condition();
        }

        public int Count(int code)
        {
            // Only down packets count, so one press with its release counts once.
            return Keys.Count(key => key.Code == code && key.Down);
        }

        public void Dispose()
        {
            // Only the box is stopped; that closes its listeners and connections so the fixed
            // ports are free again.
            Box.Stop();
        }
    }

    public class ModuleTests
    {
        [Theory]
        [InlineData("WRONG-KEY")]
        [InlineData("")]
        public void StartUp_WithoutValidKey_ReportsTrialAndStartsPolling(string licenceKey)
        {
            using (var rig = new Rig(licenceKey: licenceKey))
            {
                // Read without waiting, so these outputs must already be set when the ModuleHost
                // constructor, which ends with FunctionMain, returns; an output never set makes
                // the indexer throw.
                Assert.Equal(0, rig.Outputs["LICENCEVALIDATED"]);
                Assert.Equal(1, rig.Outputs["INTRIALMODE"]);
                Assert.True(rig.Is("FOUND", 1));
            }
        }

        [Fact]
        public void TrialExpiry_BlocksKeysAndClearsTrialMode()
        {
            using (var rig = new Rig())
            {
                Assert.True(rig.Found());
                rig.Host.Press("KEY1", 0);
                // Keys are still sent in trial mode: KEY1 arrives as code 49.
                Assert.True(Rig.WaitFor(() => rig.Count(49) == 1, 2000));

                object client = typeof(UserModule_SKYQ__ZENVATIX__V2_01.UserModuleClass_SKYQ__ZENVATIX__V2_01)
                    .GetField("G_SKYCLIENT", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(rig.Host.Module);
                // Calls the client's private TrialModeCallback directly, reaching the client
                // through the module's private G_SKYCLIENT field; INTRIALMODE must read 0 as soon
                // as it returns.
                typeof(SkyQClient).GetMethod("TrialModeCallback", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(client, new object[] { null });
                Assert.Equal(0, rig.Outputs["INTRIALMODE"]);

                rig.Host.Press("KEY2", 0);
                // Half a second is allowed for a KEY2 packet (code 50) that must not come.
                Thread.Sleep(500);
                Assert.Equal(0, rig.Count(50));
            }
        }

        [Fact]
        public void Poll_FindsBox_ReportsModelSerialPower()
        {
            using (var rig = new Rig())
            {
                Assert.True(rig.Found());
                // Read at once, since these outputs are set within the finding poll that Found
                // waited for.
                Assert.Equal("Q60.1", rig.Outputs["MODELNUM$"]);
                Assert.Equal("SN-Q60.1", rig.Outputs["SERIALNUM$"]);
                Assert.True(rig.Is("POWERISON", 1));
            }
        }

        [Theory]
        [InlineData("Q32.1", 5900)]
        [InlineData("QAB.1", 49160)]
        public void Poll_ChoosesRemotePortByModel(string model, int port)
        {
            // The box listens only on the given port, so SELECT (code 1) arrives only if the
            // module chose that port for the model: 5900 for Q32.1, 49160 for QAB.1.
            using (var rig = new Rig(model, port))
            {
                Assert.True(rig.Found());
                rig.Host.Press("SELECT", 0);
                Assert.True(Rig.WaitFor(() => rig.Count(1) == 1, 2000));
            }
        }

        [Fact]
        public void EachKey_SendsItsCodeDownThenUp_AndSetsCommsOk()
        {
            // Each input's name with the code the box must receive for it, in press order.
            var codes = new[]
            {
                ("SKY", 241), ("POWER", 0), ("INFO", 14), ("HELP", 9), ("NAVUP", 16), ("NAVDOWN", 17), ("NAVLEFT", 18),
                ("NAVRIGHT", 19), ("SELECT", 1), ("CHANNELUP", 6), ("CHANNELDOWN", 7), ("PLAY", 64), ("PAUSE", 65),
                ("STOP", 66), ("REWIND", 71), ("FFWD", 69), ("RECORD", 67), ("RED", 32), ("GREEN", 33), ("YELLOW", 34),
                ("BLUE", 35), ("KEY0", 48), ("KEY1", 49), ("KEY2", 50), ("KEY3", 51), ("KEY4", 52), ("KEY5", 53),
                ("KEY6", 54), ("KEY7", 55), ("KEY8", 56), ("KEY9", 57), ("SEARCH", 10), ("HOME", 11), ("SIDEBAR", 8),
                ("DISMISS", 2),
            };
            using (var rig = new Rig())
            {
                Assert.True(rig.Found());
                foreach ((string name, int _) in codes)
                    rig.Host.Press(name, 0);
                Assert.True(rig.Is("COMMSOK", 1));

                // 35 keys give 70 packets: each code down, then up, in the order pressed.
                var expected = codes.SelectMany(c => new[] { (c.Item2, true), (c.Item2, false) }).ToArray();
                Assert.True(Rig.WaitFor(() => rig.Keys.Count >= expected.Length, 2000));
                // The whole sequence is compared, so a missing, extra or reordered packet fails
                // the test.
                Assert.Equal(expected, rig.Keys.ToArray());
            }
        }

        [Fact]
        public void KeyBeforeBoxIsFound_IsDropped()
        {
            using (var rig = new Rig())
            {
                // Pressed straight after construction, before any poll has found the box; COMMSOK
                // can be read at once because the push handler has already run.
                rig.Host.Press("KEY5", 0);
                Assert.Equal(0, rig.Outputs["COMMSOK"]);
                Assert.True(rig.Is("FOUND", 1));
                // Half a second after FOUND, so a key that had been held back and sent once the
                // box was found would show up here as code 53.
                Thread.Sleep(500);
                Assert.Equal(0, rig.Count(53));
            }
        }

        [Fact]
        public void HeldKey_RepeatsAfterHoldTimeUntilReleased()
        {
            using (var rig = new Rig(holdTime: 1200, repeatTime: 600))
            {
                Assert.True(rig.Found());
                // Sent at 0, 1200 and 1800 ms; each look, and the release at 2100 ms, is 300 ms from any send.
                rig.Host.Inputs["NAVUP"].SetValue(true);
                Thread.Sleep(900);
                Assert.Equal(1, rig.Count(16));
                Thread.Sleep(1200);
                rig.Host.Inputs["NAVUP"].SetValue(false);
                Thread.Sleep(900);
                // The last sleep lets any send that follows the release arrive, so the count stays
                // 3 only if the release stopped the repeat.
                Assert.Equal(3, rig.Count(16));
            }
        }

        [Fact]
        public void Repeat_KeepsTheDefaultForShortTimes_AndAnotherRepeatableKeyIsSentOnce()
        {
            using (var rig = new Rig(holdTime: 1, repeatTime: 1))
            {
                Assert.True(rig.Found());
                rig.Host.Inputs["CHANNELDOWN"].SetValue(true);
                Thread.Sleep(600);
                // Press blocks for the 450 ms hold, well past one 250 ms period, yet CHANNELUP
                // must be counted once, since it is pressed while CHANNELDOWN repeats.
                rig.Host.Press("CHANNELUP", 450);
                rig.Host.Inputs["CHANNELDOWN"].SetValue(false);
                // This wait lets any late CHANNELDOWN repeat arrive before counting.
                Thread.Sleep(400);
                // Both times keep 250: sent at 0, 250, 500, 750 and 1000 ms, and CHANNELUP's release at
                // 1050 ms ends the repeat 200 ms before the next. A period of 250 ms leaves no moment
                // 200 ms from both its neighbours, so a late send may be missed but none may be added.
                Assert.InRange(rig.Count(7), 3, 5);
                Assert.Equal(1, rig.Count(6));
            }
        }

        [Fact]
        public void Power_FlipsAtOnce_ThenPollReadsStandby()
        {
            using (var rig = new Rig())
            {
                Assert.True(rig.Found());
                Assert.Equal(1, rig.Outputs["POWERISON"]);
                rig.Host.Press("POWER", 0);
                // POWERISON is 0 as soon as Press returns, before the box has answered; the box's
                // own standby flips only when it receives code 0 down.
                Assert.Equal(0, rig.Outputs["POWERISON"]);
                Assert.True(Rig.WaitFor(() => rig.Box.ActiveStandby, 2000));

                // Wakes the box without the module knowing, as the box's own remote would; only a
                // later poll can bring POWERISON back to 1, hence the 25 s allowed.
                rig.Box.ActiveStandby = false;
                Assert.True(rig.Is("POWERISON", 1, 25000));
            }
        }

        [Fact]
        public void BoxLost_ReportsNotFound_DropsKeys_AndIsFoundAgain()
        {
            using (var rig = new Rig())
            {
                Assert.True(rig.Found());
                // Stopping closes the box's listeners and its open remote connection, so polls and
                // keys fail until StartBox runs again.
                rig.Box.Stop();
                Assert.True(rig.Is("FOUND", 0, 25000));
                // Power is reported last in the same poll.
                Assert.True(rig.Is("POWERISON", 0));
                // "_" is what the module reports for model and serial while no box is found.
                Assert.Equal("_", rig.Outputs["MODELNUM$"]);
                Assert.Equal("_", rig.Outputs["SERIALNUM$"]);
                rig.Host.Press("KEY3", 0);
                Assert.Equal(0, rig.Outputs["COMMSOK"]);

                // A key pressed as soon as the box answers again reconnects it before the next poll.
                rig.StartBox("Q60.1", 49160);
                rig.Host.Press("KEY4", 0);
                Assert.Equal(1, rig.Outputs["COMMSOK"]);
                // Found(0) checks without waiting that the reconnect made by KEY4 has already
                // counted as a finding poll.
                Assert.True(rig.Found(0));
                Assert.True(Rig.WaitFor(() => rig.Count(52) == 1, 2000));

                // The box is lost again and this time found by polling alone: POWERISON 0 marks
                // the end of the poll that lost it, and Found(25000) waits for the third finding
                // poll.
                rig.Box.Stop();
                Assert.True(rig.Is("POWERISON", 0, 25000));
                rig.StartBox("Q60.1", 49160);
                Assert.True(rig.Found(25000));
                rig.Host.Press("KEY5", 0);
                Assert.Equal(1, rig.Outputs["COMMSOK"]);
                Assert.True(Rig.WaitFor(() => rig.Count(53) == 1, 2000));
            }
        }
    }
}
