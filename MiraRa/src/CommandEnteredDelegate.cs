/*
 * Callback signature for an entered command, receiving its CLIArgs.
 */
namespace MiraRa
{
    public delegate void CommandEnteredDelegate(CLIArgs args);
}
