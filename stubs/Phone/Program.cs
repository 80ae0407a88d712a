// Stand-in phone: starts the app, then takes one command a line from standard input.
var phone = new Phone();
Console.Write(phone.Do(""));
for (string line; (line = Console.ReadLine()) != null;)
    Console.Write(phone.Do(line));
