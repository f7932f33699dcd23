// The device stand-in's program: starts the app on the handheld and takes the user's commands, one a
// line, from standard input (typed, or a script piped in), showing the screen after each.
using System;
using DeviceHost;

string packageName = null, manufacturer = null, preferences = null;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    switch (args[i])
    {
        case "--package":
            packageName = args[i + 1];
            break;
        case "--manufacturer":
            manufacturer = args[i + 1];
            break;
        case "--preferences":
            preferences = args[i + 1];
            break;
    }
}

bool echo = Console.IsInputRedirected;
Console.WriteLine("Commands: tap TEXT | type N TEXT | pick N ITEM | date N YYYY-MM-DD | check N | row N | double N | swipe N TEXT");
Console.WriteLine("          swipe pad X,Y X,Y ... (draws a stroke on the signature pad)");
Console.WriteLine("          scan CODE | answer TEXT | back | screen | quit");
using (var handheld = new Handheld(packageName, manufacturer, preferences))
{
    Console.WriteLine(handheld.Screen());
    string line;
    while (!handheld.IsClosed && (line = Console.ReadLine()) != null && line.Trim() != "quit")
    {
        if (echo)
        {
            Console.WriteLine("> " + line);
        }
        try
        {
            Console.WriteLine(handheld.Execute(line));
        }
        catch (InvalidOperationException e)
        {
            Console.WriteLine("! " + e.Message);
        }
    }
}
