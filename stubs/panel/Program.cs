// Stand-in for the wall touch panel, not its firmware: it speaks the panel's serial line protocol
// on standard input and output over a folder that plays the panel's file system (panel path /a/b
// is <folder>/a/b). Every answer comes from what the folder holds and what the tool sent.
using System.Formats.Tar;
using System.IO.Compression;
using System.Text;

// Reads one command per line from standard input. "put" and "update" switch into a mode where each
// later line is hex data added to a buffer until "DONE"; then the buffer is either written to the
// file or unpacked over the root as a gzip tar. "get" and "snapshot" answer with GET lines
// carrying 32 bytes each as hex. The lock keeps these answers and the keepalive timer's writes
// from interleaving.
string root = Path.GetFullPath(args[0]);
Stream output = Console.OpenStandardOutput();
object gate = new object();

// Mono's ReadExisting waits while nothing has arrived, so an empty line goes out every 300 ms.
using Timer keepalive = new Timer(_ => Write("\r\n"), null, 0, 300);

string? mode = null;
string putPath = "";
MemoryStream received = new MemoryStream();
StreamReader input = new StreamReader(Console.OpenStandardInput(), Encoding.ASCII);
string? line;
while ((line = input.ReadLine()) != null)
{
    line = line.Trim();
    if (mode != null)
    {
        if (line == "DONE")
        {
            if (mode == "PUT")
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Local(putPath))!);
                File.WriteAllBytes(Local(putPath), received.ToArray());
            }
            else
            {
                received.Position = 0;
                using GZipStream gzip = new GZipStream(received, CompressionMode.Decompress, true);
                TarFile.ExtractToDirectory(gzip, root, true);
            }
            Send(mode + ":DONE");
            mode = null;
        }
        else
        {
            received.Write(Convert.FromHexString(line));
            Send(mode + ":CONT");
        }
        continue;
    }

    string[] words = line.Split(' ', 2);
    string arg = words.Length > 1 ? words[1] : "";
    switch (words[0])
    {
        case "":
            Send("OK");
            break;
        case "get":
            SendFile(arg, File.Exists(Local(arg)) ? File.ReadAllBytes(Local(arg)) : new byte[0]);
            break;
        case "snapshot":
            MemoryStream snapshot = new MemoryStream();
            using (GZipStream gzip = new GZipStream(snapshot, CompressionLevel.Optimal, true))
            {
                TarFile.CreateFromDirectory(Local("/opt"), gzip, true);
            }
            SendFile("snapshot", snapshot.ToArray());
            break;
        case "put":
        case "update":
            mode = words[0].ToUpperInvariant();
            putPath = arg;
            received.SetLength(0);
            Send(mode == "PUT" ? "PUT:" + arg + ":START" : "UPDATE:START");
            break;
        case "ls":
            Send("LS:START");
            if (Directory.Exists(Local(arg)))
            {
                string[] names = Directory.GetFiles(Local(arg)).Select(f => Path.GetFileName(f)).Order(StringComparer.Ordinal).ToArray();
                for (int i = 0; i < names.Length; i++)
                {
                    Send("LS:" + i + ":" + arg + ":" + names[i]);
                }
            }
            Send("LS:DONE");
            break;
        case "rm":
            string folder = Path.GetDirectoryName(Local(arg))!;
            string pattern = Path.GetFileName(arg);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, pattern))
                {
                    File.Delete(file);
                }
            }
            break;
    }
}

string Local(string path) => Path.Combine(root, path.TrimStart('/'));

void SendFile(string name, byte[] data)
{
    Send("GET:" + name + ":START");
    for (int i = 0; i < data.Length; i += 32)
    {
        Send("GET:" + name + ":" + Convert.ToHexString(data, i, Math.Min(32, data.Length - i)));
    }
    Send("GET:" + name + ":DONE");
}

void Send(string text) => Write(text + "\n");

void Write(string text)
{
    lock (gate)
    {
        output.Write(Encoding.ASCII.GetBytes(text));
        output.Flush();
    }
}
