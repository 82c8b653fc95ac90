// Does the host's part: sets the host log and operation service, creates the plug-in, and
// disposes it on Enter or at the end of input.
// Arguments: TERMINAL GROUP RESTAURANT DEPARTMENT_CODE COMPANY
using System;
using Plugin;
using Resto.Front.Api;

string Argument(int index) => index < args.Length ? args[index] : null;

PluginContext.Log = new ConsoleLog();
PluginContext.Operations = new ArgumentOperations(Argument(0), Argument(1), Argument(2), Argument(3), Argument(4));
var plugin = new EntryPoint();
Console.ReadLine();
plugin.Dispose();

class ConsoleLog : ILog
{
    public void Info(string message) => Console.WriteLine($"INFO  {message}");
    public void Warn(string message) => Console.WriteLine($"WARN  {message}");
    public void Error(string message) => Console.WriteLine($"ERROR {message}");
    public void Error(string message, Exception exception) => Console.WriteLine($"ERROR {message}{Environment.NewLine}{exception}");
}

class ArgumentOperations(string terminal, string group, string restaurant, string departmentCode, string company) : IOperationService
{
    private readonly Terminal _terminal = terminal == null ? null : new Terminal { Id = Guid.NewGuid(), Name = terminal };
    private readonly TerminalsGroup _group = group == null ? null : new TerminalsGroup { Id = Guid.NewGuid(), Name = group };
    private readonly Restaurant _restaurant = restaurant == null ? null
        : new Restaurant { Name = restaurant, DepartmentCode = departmentCode, CompanyName = company, DepartmentId = Guid.NewGuid() };

    public Terminal GetHostTerminal() => _terminal;
    public TerminalsGroup GetHostTerminalsGroup() => _group;
    public Restaurant GetHostRestaurant() => _restaurant;
}
