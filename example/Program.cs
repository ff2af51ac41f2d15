using UnityEngine;

// Starts the game in scene 0 and plays a session typed one command a line, until the input ends or
// the game quits.
bool quit = false;
Application.quitting += () => quit = true;
Host.Start();
Console.WriteLine(Host.Screen());
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    if (Host.Do(line))
    {
        Host.Settle();
        if (!quit)
        {
            Console.WriteLine(Host.Screen());
        }
    }
}
