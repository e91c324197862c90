#!/usr/bin/env python3
"""Stand-in for the serial radio modem, reached through a pseudo-terminal.

Usage: modem.py PORT STATE
It links a new pseudo-terminal at PORT (for example /dev/ttyUSB0, or COM3 in the program's
working directory) and answers there as the modem does: in data mode it ignores everything but
the command-mode entry "+++"; in command mode it takes lines ending in CR or CRLF:
DMP (dump the parameters), KEY=VALUE (set one), S (store them in STATE), IEE<myid> (factory
values with that MYID, then restart into data mode). Each reply ends in CRLF and OK>, ??> or ER>.
STATE is loaded at start; without it the stand-in starts from its factory values.
"""
import os
import pty
import signal
import sys
import tty

# Start marker of the banner, as the program looks for it, then a made-up device and version.
BANNER = "(c)OOO'BRIVONEX' 2026 'STUB-433'v0.1 stand-in modem"

LAYOUT = [["FREQ", "AR", "RST"], ["TXID", "PWR", "MNL"], ["MYID", "DFEC"], ["RETRY", "RPTN", "RFEC"],
          ["BPM", "BPD", "AIR"], ["ACKT", "DCD", "MDA"], ["PLEN", "PACT", "MDB"], ["RESPT", "MAXP", "COM"],
          ["EODS"], ["$22", "$23", "$24", "$25"], ["$26", "$27", "$28", "$29"]]

FACTORY = {"FREQ": "433920,433920", "AR": "1", "RST": "7", "TXID": "FFFF", "PWR": "0", "MNL": "10",
           "MYID": "0001", "DFEC": "--", "RETRY": "000", "RPTN": "255", "RFEC": "--I", "BPM": "001",
           "BPD": "000", "AIR": "00000000", "ACKT": "010", "DCD": "000", "MDA": "00000000", "PLEN": "000",
           "PACT": "002L", "MDB": "00001000", "RESPT": "000", "MAXP": "001", "COM": "11100011", "EODS": "FF",
           "$22": "20", "$23": "0A", "$24": "01", "$25": "01", "$26": "00", "$27": "00", "$28": "0A", "$29": "00"}


class Modem:
    def __init__(self, state):
        self.state = state
        self.values = dict(FACTORY)
        self.command_mode = False
        self.buffer = ""
        if os.path.exists(state):
            with open(state) as f:
                for line in f.read().splitlines():
                    key, _, value = line.partition("=")
                    if key in self.values:
                        self.values[key] = value

    def save(self):
        with open(self.state, "w") as f:
            f.write("".join("%s=%s\n" % item for item in self.values.items()))

    def receive(self, text):
        """Takes what came in on the line and returns the replies to write back."""
        self.buffer += text
        replies = []
        while True:
            entry = self.buffer.find("+++")
            end = self.buffer.find("\r")
            if entry != -1 and (end == -1 or entry < end or not self.command_mode):
                self.buffer = self.buffer[entry + 3:]
                self.command_mode = True
                replies.append("\r\n" + BANNER + "\r\nOK>")
            elif not self.command_mode:
                self.buffer = self.buffer[-2:]
                return replies
            elif end != -1:
                line, self.buffer = self.buffer[:end].lstrip("\n").strip(), self.buffer[end + 1:]
                if line:
                    replies.append(self.command(line))
            else:
                return replies

    def command(self, line):
        if line == "DMP":
            dump = "\r\n".join("    " + " ".join(k + "=" + self.values[k] for k in keys) for keys in LAYOUT)
            return "\r\n" + dump + "\r\nOK>"
        if line == "S":
            self.save()
            return "\r\nOK>"
        if line.startswith("IEE"):
            self.values = dict(FACTORY, MYID=line[3:] or FACTORY["MYID"])
            self.save()
            self.command_mode = False
            return "\r\nOK>"
        key, equals, value = line.partition("=")
        if not equals:
            return "\r\nER>"
        if key.strip() not in self.values:
            return "\r\n??>"
        self.values[key.strip()] = value.strip()
        return "\r\nOK>"


def main():
    if len(sys.argv) != 3:
        sys.exit(__doc__)
    port, state = sys.argv[1], sys.argv[2]
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(port):
        os.remove(port)
    os.symlink(os.ttyname(slave), port)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    modem = Modem(state)
    try:
        while True:
            data = os.read(master, 1024).decode("ascii", "replace")
            for reply in modem.receive(data):
                os.write(master, reply.encode("ascii"))
    finally:
        os.remove(port)


if __name__ == "__main__":
    main()
