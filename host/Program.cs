using System;

// The start: builds the station and plays it from the commands read on standard input.
Commands commands = new Commands(Station.Build());
string line;
while ((line = Console.ReadLine()) != null) {
    commands.Run(line);
}
