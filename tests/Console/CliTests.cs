using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using Cash;
using Xunit;

namespace Enterprise.Tests.CashConsole
{
    // The Cash console (Cash/Console): menu tree, shell commands and a script run, through Cli, Script and
    // the Interpreter over a one-function library. The program builds folder\file paths, so under Mono the
    // tests need MONO_IOMAP=all, which mono.runsettings sets.
    public class CliTests
    {
        const string Menu = @"<menu id='files'>
  <routine id='list'>
    <help>
      <summary>Lists a folder</summary>
      <doc>list dir</doc>
    </help>
    <params>
      <param id='dir' type='string'/>
    </params>
    <executionQueue>
      <subRoutine id='GetFiles'>dir</subRoutine>
      <output id='FIRST'>first</output>
    </executionQueue>
  </routine>
  <submenu id='more'>
  </submenu>
</menu>";
        const string Library = @"<lib id='test'>
  <function id='GetFiles'>
    <type>DOT_NET</type>
    <params>
      <param id='path' type='string'/>
    </params>
    <output>
      <searchPattern id='first'>(\w+)\.txt</searchPattern>
    </output>
  </function>
  <function id='RemoveDirectory'>
    <type>DOT_NET</type>
    <params>
      <param id='dirs' type='string'/>
    </params>
  </function>
</lib>";

        static readonly string Cfg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cfg", "global.xml");
        static readonly string Root = Path.Combine(Path.GetTempPath(), "cash-console-" + Guid.NewGuid().ToString("N"));
        static readonly string Data = Path.Combine(Root, "data");

        static CliTests()
        {
            Directory.CreateDirectory(Data);
            File.WriteAllText(Path.Combine(Data, "a.txt"), "");
            File.WriteAllText(Path.Combine(Data, "b.log"), "");
            Logger.Init(Cfg, Path.Combine(Root, "log"));
            Logger.Start();
            Interpreter.Init(Cfg, Folder("lib", "test.lib", Library), Folder("utils"));
            Interpreter.Start();
        }

        static string Folder(string aName, string aFile = null, string aText = null)
        {
            string dir = Path.Combine(Root, aName);
            Directory.CreateDirectory(dir);
            if (aFile != null)
                File.WriteAllText(Path.Combine(dir, aFile), aText);
            return dir;
        }

        // Builds a shell over the menu folder, its output going to aOut
        static Cli NewCli(string aMenuDir, StringWriter aOut, string aCfg = null)
        {
            TextWriter console = Console.Out;
            Console.SetOut(aOut);
            Cli cli = new Cli();
            try
            {
                Assert.True(cli.Init(aCfg ?? Cfg, aMenuDir));
            }
            finally
            {
                Console.SetOut(console);
            }
            return cli;
        }

        [Fact]
        public void MenuTree_IsBuiltFromMenuFiles_AndValidatedAgainstTheLibrary()
        {
            Cli cli = NewCli(Folder("menu", "files.mnu", Menu), new StringWriter());
            Assert.True(cli.Validate());

            Assert.True(cli.MenuExists("files/more"));
            Assert.Same(cli.Root, cli.GetMenu("files/more/../.."));
            Assert.Equal("Lists a folder", cli.GetRoutine("files/list").Help.Summary);
            Assert.Null(cli.GetRoutine("files/more/list"));

            // A routine whose sub routine the library lacks fails validation
            Cli bad = NewCli(Folder("bad", "bad.mnu", Menu.Replace("'GetFiles'", "'NoSuchFunction'")), new StringWriter());
            Assert.False(bad.Validate());
        }

        [Fact]
        public void Shell_ParsesCommands_MovesInTheMenu_AndRunsRoutines()
        {
            StringWriter output = new StringWriter();
            Cli cli = NewCli(Folder("menu", "files.mnu", Menu), output);
            Assert.True(cli.Validate());
            cli.SetReader(new StringReader(string.Join("\n",
                "cd files/more", "cd ..", "setvar $dir = " + Data, "list $dir", "sendmessage 'first is $FIRST'",
                "cd nowhere", "bogus 1", "!!", "exit", "version")));
            cli.Start();
            cli.WaitForExit();

            string text = output.ToString();
            Assert.Contains("/files/more> ", text);
            Assert.Contains("FIRST\t'a'", text);
            Assert.Contains("first is a", text);
            Assert.Contains("Sub menu 'nowhere' is not defined", text);
            Assert.Equal(2, text.Split(new[] { "Command 'bogus' is not supported" }, StringSplitOptions.None).Length - 1);
            Assert.DoesNotContain("Cash version", text);
        }

        [Fact]
        public void Shell_FailsABadCommand_AndGoesOn()
        {
            // a config without maxHistory; an undefined variable in a quoted argument; a history number that is not a number
            string cfg = Path.Combine(Root, "nohistory.xml");
            File.WriteAllText(cfg, File.ReadAllText(Cfg).Replace("<maxHistory>20</maxHistory>", ""));
            StringWriter output = new StringWriter();
            Cli cli = NewCli(Folder("menu", "files.mnu", Menu), output, cfg);
            cli.SetReader(new StringReader(string.Join("\n", "sendmessage 'hello $nobody'", "! one", "sendmessage 'still here'", "exit")));
            cli.Start();
            cli.WaitForExit();

            string text = output.ToString();
            Assert.Contains("Variable '$nobody' not defined", text);
            Assert.Contains("still here", text);
        }

        [Fact]
        public void Stop_Returns_WhileTheLoopWaitsForALine()
        {
            // a pipe that stays open and empty: the loop blocks in its read, as on a console nobody types into
            using (var pipe = new AnonymousPipeServerStream(PipeDirection.Out))
            using (var input = new AnonymousPipeClientStream(PipeDirection.In, pipe.ClientSafePipeHandle))
            {
                Cli cli = NewCli(Folder("menu", "files.mnu", Menu), new StringWriter());
                cli.SetReader(new StreamReader(input));
                cli.Start();
                Thread.Sleep(500);

                var stop = new Thread(cli.Stop) { IsBackground = true };
                stop.Start();
                Assert.True(stop.Join(10000));
            }
        }

        [Fact]
        public void Script_IsCompiledLinkedAndRun()
        {
            StringWriter output = new StringWriter();
            Cli cli = NewCli(Folder("menu", "files.mnu", Menu), output);
            Assert.True(cli.Validate());
            string scripts = Path.Combine(Root, "scripts");
            Directory.CreateDirectory(scripts);
            string script = Path.Combine(scripts, "run.csh");
            File.WriteAllText(script, "// lists the data folder\n$dir = " + Data + "\nfiles/list $dir\ngetvar $FIRST\n");

            TextReader console = Console.In;
            Console.SetIn(new StringReader("\n"));   // the Enter the closing pause waits for
            try
            {
                Script run = new Script(Cfg, script);
                Assert.True(run.Compile());
                Assert.True(run.Link());
                Assert.True(run.Run(cli));
            }
            finally
            {
                Console.SetIn(console);
            }
            Assert.Contains("$FIRST\ta", output.ToString());

            // An include that is not there stops the compile
            File.WriteAllText(script, "#include missing.inc\n");
            Assert.False(new Script(Cfg, script).Compile());

            // So do settings the config lacks
            Assert.False(new Script(Path.Combine(Folder("nocfg", "global.xml", "<cash></cash>"), "global.xml"), script).Compile());
        }

        [Fact]
        public void RemoveDirectory_FailsForADirectoryThatIsNotThere()
        {
            EnterInfo call = new EnterInfo("RemoveDirectory");
            call.AddVar(new Variable("dirs", Path.Combine(Root, "nowhere"), false));

            ExitInfo result = ExitInfo.DeSerialize(Interpreter.Invoke(call.Serialize()));

            Assert.Equal(ReturnCode.FAILED, result.Code);
        }
    }
}
