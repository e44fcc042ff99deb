#!/usr/bin/env python3
"""Stand-in for the transformer tester, the device the program drives over its serial port.

Not the real instrument: a plain model of it that lets the program's own code run unchanged. It
answers the line protocol the program's code speaks (see README, "Stand-ins (`stubs/`)") and computes
every answer from what it was sent: the downloaded program, the measure command, the flash data.

Links (one shared state):
  - a pseudo-terminal whose slave is linked as LINK (e.g. DIR/COM9): the program's serial port;
  - TCP on 127.0.0.1 (--tcp, default 5025), one command per connection, for Service.Tester.Client;
  - UDP on 127.0.0.1 (--udp, default 1901), answering the discovery query *IDN?.
--fixture open models an open safety interlock: :SAFE? answers 0 and compensation fails.

Usage: tester.py LINK [--tcp PORT] [--udp PORT] [--fixture closed|open]
Started and stopped by stubs/tester/start.
"""
import argparse
import binascii
import math
import os
import pty
import re
import signal
import socket
import sys
import threading
import tty

VENDOR, MODEL, SERIAL = "MELLATO", "AT5600", "0001"
MAIN_VERSION, BOOT_VERSION = "1.004.050", "1.004.BOOT"

CODES = set("CTY R R2 LS LP L2 LSB LPB LL Z ZB RLS RLP QL D ANGL C C2 TR TRL LVOC PHAS ILOS RLOS "
            "LBAL GBAL RESP MAGI VOC WATT STRW PWRF ILK MAGX VOCX WATX STRX LSBX LPBX ZBX IR HPDC "
            "HPAC DCRT ACRT DCVB ACVB SURG TRIM OUT WAIT VS CTM CTP MAGP VOCP WATP STRP HPF IRF".split())
ANY_MIN = {"IR", "IRF"}                       # one limit field: the minimum resistance
ANY_MAX = {"ILK", "HPDC", "HPAC", "DCRT", "ACRT", "HPF", "STRW", "STRX", "STRP"}  # the maximum
RATIO = {"TR", "TRL", "CTM"}                  # P:S ratio (P) or turns (T) limits
POLARITY = {"TR", "TRL", "CTM", "CTP", "LVOC", "VOC", "VOCX", "VOCP"}
RESISTIVE = {"R", "R2", "RLS", "RLP", "Z", "ZB", "ZBX", "VS", "CTY"}
INDUCTIVE = {"LS", "LP", "L2", "LL", "LSB", "LPB", "LSBX", "LPBX"}
LEAKAGE = {"ILK", "HPDC", "HPAC", "DCRT", "ACRT", "HPF"}
PREFIX = {"E": 1e18, "P": 1e15, "T": 1e12, "G": 1e9, "M": 1e6, "k": 1e3,
          "m": 1e-3, "u": 1e-6, "n": 1e-9, "p": 1e-12, "f": 1e-15, "a": 1e-18}
MAIN_FLASH = (0x300000, 0x340000)             # sectors H (0x300000) .. A (0x338000), 0x8000 words each
OTP = (0x380400, 0x380800)


def num(text):
    """A number as the program file writes it: a mantissa and an optional SI prefix (12.5m)."""
    t = text.strip()
    return float(t[:-1]) * PREFIX[t[-1]] if t and t[-1] in PREFIX else float(t)


def fmt(value):
    return "NaN" if math.isnan(value) else "%.6g" % value


def bound(limit):
    return "" if limit is None or math.isinf(limit) else fmt(limit)


class Test:
    """One test line of the downloaded program and the result the tester measures for it."""

    def __init__(self, index, section, line, names):
        f = [x.strip() for x in line.split(",")]
        if f[-1] == "**********":
            f = f[:-1]
        self.index, self.section, self.code = index, section, f[0]
        ind = f[1] if len(f) > 1 else ""
        kind = self.limit_kind(ind)
        self.low = self.high = None
        self.value, self.sign = float("nan"), "X"
        passed = True
        if kind:
            try:
                start = self.limit_start(kind, f, names)
                self.low, self.high, self.value = self.limits(kind, f[start:start + self.count(kind)])
                if self.code in POLARITY:
                    pol = f[start + self.count(kind)] if len(f) > start + self.count(kind) else ""
                    self.sign = pol if pol in ("+", "-") else "+"
            except (ValueError, IndexError, ZeroDivisionError, TypeError):
                self.low = self.high = None
                self.value = float("nan")
            passed = self.low is not None and self.low <= self.value <= self.high
        self.status = 0 if passed else 4
        # Its own duration: the integration (Short, Medium, Long) or, for WAIT, the wait it asks.
        if self.code == "WAIT" and len(f) > 2:
            self.duration = int(num(f[2]) * 1000)
        else:
            self.duration = next(({"S": 50, "M": 100, "L": 200}[x] for x in f[2:] if x in ("S", "M", "L")), 100)

    def limit_kind(self, ind):
        code = self.code
        if code in ANY_MIN:
            return "G"
        if code in ANY_MAX:
            return "L"
        if code == "RESP":
            return "V"
        if code in ("R2", "L2", "C2"):
            return "M"
        if code == "WATT":                    # {limit}{signal}{offset}
            letter = ind[:1]
        elif code in ("LVOC", "VOC", "VOCX", "VOCP", "MAGI", "PWRF"):  # {measurement}{limit}...
            letter = ind[1:2]
        else:                                 # ...{limit}{offset A|N}
            letter = (ind[:-1] if len(ind) > 1 and ind[-1] in "AN" else ind)[-1:]
        if code in RATIO:
            return "R" + letter if letter in ("P", "T") else None
        return letter if letter and letter in "PDVGL" else None

    def count(self, kind):
        return {"P": 3, "D": 3, "V": 2, "G": 1, "L": 1, "RP": 3, "RT": 4,
                "M": 4 if self.code == "R2" else 3}[kind]

    def limit_start(self, kind, f, names):
        """The limits follow the last terminal field and the user offset."""
        if self.code == "GBAL":
            return len(f) - self.count(kind)
        last = max(i for i in range(2, len(f)) if f[i] and all(t in names for t in f[i].split()))
        return last + 2 + (2 if self.code in ("ILOS", "RLOS") else 0)

    def limits(self, kind, v):
        """(low, high, value): the value a good part gives, the nominal or the middle."""
        inf = float("inf")
        if kind in ("P", "M", "RP"):
            if kind == "RP":
                primary, secondary = v[0].split(":")
                nominal, v = num(secondary) / num(primary), v[1:]
            elif self.code == "R2":
                nominal, v = num(v[0]) / num(v[1]), v[2:]
            else:
                nominal, v = num(v[0]), v[1:]
            low, high = nominal * (1 - abs(num(v[0])) / 100), nominal * (1 + num(v[1]) / 100)
        elif kind == "D":
            nominal = num(v[0])
            low, high = nominal - abs(num(v[1])), nominal + num(v[2])
        elif kind == "RT":
            pt, ptol, st, stol = map(num, v)
            nominal = st / pt
            low, high = (st - stol) / (pt + ptol), (st + stol) / (pt - ptol) if pt > ptol else inf
        elif kind == "V":
            low, high = num(v[0]), num(v[1])
            nominal = (low + high) / 2
        elif kind == "G":
            low, high = num(v[0]), inf
            nominal = 2 * low
        else:
            low, high = -inf, num(v[0])
            nominal = high / 2
        # What is measured is a magnitude: a limit below zero cannot be met.
        return low, high, max(nominal, 0.0)


class Tester:
    def __init__(self, fixture_open):
        self.lock = threading.Lock()
        self.fixture_open = fixture_open
        self.boot = False
        self.flash = {}                       # word address -> word; absent = erased (0xFFFF)
        self.lines = []                       # program lines being downloaded
        self.program = None                   # tests of the stored program
        self.durations = None                 # of the last run
        self.compensated = set()              # SCOMP / OCOMP / LCOMP passed for this program
        self.selftest_polls = 0

    def identity(self, address=SERIAL):
        return "%s,%s,%s,%s" % (VENDOR, MODEL, address, BOOT_VERSION if self.boot else MAIN_VERSION)

    def handle(self, line):
        """The reply lines to one command line. Replies to E_ commands end CRLF, others LF."""
        with self.lock:
            reply = self.answer(line)
        if reply is None:
            return ""
        end = "\r\n" if line.startswith("E_") else "\n"
        return "".join(r + end for r in reply)

    def answer(self, line):
        word, _, arg = line.partition(" ")
        if line in ("$IDN", "*IDN?"):
            return [self.identity()]
        if line == "Q":
            return ["q"]
        if line.startswith("E_"):
            return self.e_command(line)
        if word in (":HAL:ALLOW", "HAL:ALLOW", ":HAL:DISALLOW"):
            return None
        if line == ":SYS:PC:JMP:BOOT":
            self.boot = True
            return None
        if line == ":RESET":
            self.boot = False
            return None
        if line == ":SAFE?":
            return ["0" if self.fixture_open else "2"]
        if line == ":PROG:DUR:USR":
            return [",".join(str(d) for d in self.durations) if self.durations else "A_STAT,0,0"]
        if line == ":SLF:TST:STD":
            self.selftest_polls = 4
            return None
        if line == ":SLF:TST:STAT":
            self.selftest_polls = max(self.selftest_polls - 1, 0)
            return ["1" if self.selftest_polls else "0"]
        if line == ":SLF:TST:XML":
            return self.selftest_xml()
        if line == ":XML:CMP":
            return ['<?xml version="1.0" encoding="utf-8"?>', "<CompiledTestList>"] + [
                '<Test index="%d" section="%s" code="%s" low="%s" high="%s" duration="%d" />'
                % (t.index, t.section, t.code, bound(t.low), bound(t.high), t.duration)
                for t in self.program or []] + ["</CompiledTestList>"]
        if word == ":KEYCODE":
            return ["0"]                      # the licence authority refuses every key code
        if word in (":MEM:FLA", ":MEM:FLA:CHK", ":MEM:FLASH:ERASE:INT", ":OTP:VER"):
            return [self.memory(word, [a.strip() for a in arg.split(",")] if arg else [])]
        return None

    def e_command(self, line):
        if line == "E_ENABLED_A":
            return ["E_ENABLED_E,2"]
        if line == "E_RQ_CTRL":
            return ["A_STAT,0,0"]
        if line.startswith("E_PROG_A,"):
            parts = line.split(",", 2)
            flag, text = parts[1], parts[2] if len(parts) > 2 else ""
            if flag == "1":
                self.lines, self.program, self.durations = [], None, None
                self.compensated.clear()
            self.lines.append(text)
            if flag != "2":
                return None
            self.program = self.parse(self.lines)
            return ["A_ACK_PROG_E"] if self.program is not None else ["A_ERROR_E,2"]
        if line == "E_RUN":
            return self.run()
        for kind in ("SCOMP", "OCOMP", "LCOMP"):
            if line in ("E_%s_A" % kind, "E_MEAS_%s_A" % kind):
                if self.program is None and not line.startswith("E_MEAS_"):
                    result = "NONE"
                elif self.fixture_open:
                    result = "FAIL"
                else:
                    result = "PASS"
                    self.compensated.add(kind)
                return ["A_%s_E,1,%s" % (kind, result)]
        if line.startswith("E_MEAS_TEST_A,"):
            return ["A_ACK_MEAS_E" if line.split(",")[1].strip() in CODES else "A_ERROR_E,1"]
        if line.startswith("E_CMEAS_A,"):
            return self.measure(line[len("E_CMEAS_A,"):])
        return ["A_ERROR_E,99"]

    @staticmethod
    def parse(lines):
        sections, current = {}, None
        for line in lines:
            s = line.strip()
            if s.startswith("[") and s.endswith("]"):
                current = sections.setdefault(s[1:-1], [])
            elif s and current is not None:
                current.append(s)
        if "Listing" not in sections:
            return None
        names = set()
        for node in sections.get("Schematic", []):
            f = [x.strip() for x in node.split(",")]
            if len(f) >= 5:
                names.add(f[3])
        tests = []
        for section in ("Listing", "Audit", "Diagnostic"):
            for line in sections.get(section, []):
                if line.endswith("**********"):
                    tests.append(Test(len(tests) + 1, section, line, names))
        return tests

    def run(self):
        if self.program is None:
            self.durations = None
            return ["A_NO_PROG_E"]
        self.durations = [t.duration for t in self.program]
        return ["A_RES_E,0,%d,%s,D,%X,0,%s,%s" % (t.index, t.code, t.status, fmt(t.value), t.sign)
                for t in self.program] + ["A_RES_E,2,%.2f" % (sum(self.durations) / 1000.0)]

    def measure(self, command):
        """The part on the fixture: 10 Ohm and 1 mH per node step between the nodes measured."""
        f = [x.strip() for x in command.split(",")]
        code = f[0]
        if code not in CODES:
            return ["A_RES_E,2,FAIL"]
        if code in ("WATX", "WATP", "MAGX", "MAGP"):
            f = f[:-3]                        # current transformer, its ratio, 0
        elif code == "ILOS":
            f = f[:-2]                        # input and output impedance
        nodes = []
        for x in reversed(f[1:]):
            if not re.fullmatch(r"\d+( \d+)*", x):
                break
            nodes.insert(0, int(x.split()[0]))
        span = abs(nodes[-1] - nodes[-2]) if len(nodes) >= 2 else 0
        if code in RESISTIVE:
            value = 10.0 * span + (0 if "SCOMP" in self.compensated else 0.1)   # two 50 mOhm leads
        elif code in INDUCTIVE:
            value = 1e-3 * span
        elif code in POLARITY and len(nodes) >= 4:
            primary = abs(nodes[-3] - nodes[-4])
            value = span / primary if primary else float("nan")
        elif code in ("C", "C2"):
            value = 100e-12 + (0 if "OCOMP" in self.compensated else 5e-12)      # fixture stray
        elif code in ANY_MIN:
            value = 10e9
        elif code in LEAKAGE:
            value = 1e-6
        else:
            value = float(span)
        sign = "+" if code in POLARITY else "X"
        return ["A_RES_E,0,%s,D,0,0,%s,%s" % (code, fmt(value), sign),
                "A_RES_E,2,%s" % ("FAIL" if math.isnan(value) else "PASS")]

    def memory(self, word, args):
        try:
            if word == ":OTP:VER":
                return "1" if any(OTP[0] <= a < OTP[1] for a in self.flash) else "0"
            if word == ":MEM:FLA:CHK":
                start, count = int(args[0]), int(args[1])
                data = bytearray()
                for a in range(start, start + count):
                    w = self.flash.get(a, 0xFFFF)
                    data += bytes((w >> 8, w & 0xFF))
                return str(binascii.crc_hqx(bytes(data), 0))   # CRC-16/XMODEM, as the library
            if word == ":MEM:FLASH:ERASE:INT":
                mask = int(args[0]) if args else 0xFF   # bit n erases sector A - n, none: all
                for a in [a for a in self.flash if MAIN_FLASH[0] <= a < MAIN_FLASH[1]]:
                    if mask >> ((MAIN_FLASH[1] - 1 - a) // 0x8000) & 1:
                        del self.flash[a]
                return "1"
            count, start, text = int(args[0]), int(args[1]), args[2]
            if len(text) != 4 * count:
                return "0"
            for i in range(count):
                w = self.flash.get(start + i, 0xFFFF) & int(text[4 * i:4 * i + 4], 16)  # flash only clears bits
                if w == 0xFFFF:
                    self.flash.pop(start + i, None)
                else:
                    self.flash[start + i] = w
            return "1"
        except (ValueError, IndexError):
            return "0"

    def selftest_xml(self):
        checks = [
            ("Safety interlock", "open" if self.fixture_open else "closed", not self.fixture_open),
            ("Firmware", ("bootloader " if self.boot else "") + (BOOT_VERSION if self.boot else MAIN_VERSION), True),
            ("Flash memory", "%d words programmed" % len(self.flash), True),
            ("Program memory", "%d tests stored" % len(self.program or []), True),
            ("Fixture compensation", ", ".join(sorted(self.compensated)) or "none", True),
        ]
        return (['<?xml version="1.0" encoding="utf-8"?>', "<selftest>"]
                + ['<test name="%s" detail="%s" result="%s" />' % (n, d, "PASS" if ok else "FAIL")
                   for n, d, ok in checks] + ["</selftest>"])


def log(direction, text):
    for line in text.splitlines():
        print("%s %s" % (direction, line), flush=True)


def serve_serial(tester, master):
    buffer = b""
    while True:
        data = os.read(master, 4096)
        if not data:
            return
        buffer += data
        while b"\n" in buffer:
            raw, buffer = buffer.split(b"\n", 1)
            line = raw.decode("utf-8", "replace").replace("\r", "")
            if not line.strip():
                continue
            log("->", line)
            reply = tester.handle(line)
            if reply:
                log("<-", reply)
                os.write(master, reply.encode("utf-8"))


def serve_tcp(tester, server):
    server.listen()
    while True:
        conn, _ = server.accept()
        with conn:
            # One command per connection; it may come without a line end.
            conn.settimeout(0.3)
            data = b""
            try:
                while not data.endswith(b"\n"):
                    chunk = conn.recv(65536)
                    if not chunk:
                        break
                    data += chunk
            except socket.timeout:
                pass
            reply = ""
            for line in data.decode("utf-8", "replace").replace("\r", "").split("\n"):
                if line.strip():
                    log("tcp->", line)
                    reply += tester.handle(line)
            if reply:
                log("tcp<-", reply)
                conn.sendall(reply.encode("utf-8"))


def serve_udp(tester, server):
    while True:
        data, sender = server.recvfrom(4096)
        if data.strip() == b"*IDN?":
            log("udp->", "*IDN?")
            reply = tester.identity("127.0.0.1") + "\n"
            log("udp<-", reply)
            server.sendto(reply.encode("ascii"), sender)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("link")
    parser.add_argument("--tcp", type=int, default=5025)
    parser.add_argument("--udp", type=int, default=1901)
    parser.add_argument("--fixture", choices=("closed", "open"), default="closed")
    args = parser.parse_args()
    tester = Tester(args.fixture == "open")
    for serve, kind, port in ((serve_tcp, socket.SOCK_STREAM, args.tcp), (serve_udp, socket.SOCK_DGRAM, args.udp)):
        server = socket.socket(socket.AF_INET, kind)
        if kind == socket.SOCK_STREAM:
            server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        try:
            server.bind(("127.0.0.1", port))
        except OSError as e:                  # e.g. a second stand-in: it keeps the serial link only
            print("no %s on port %d: %s" % (serve.__name__[6:], port, e), file=sys.stderr, flush=True)
            continue
        threading.Thread(target=serve, args=(tester, server), daemon=True).start()
    master, slave = pty.openpty()
    tty.setraw(slave)                         # kept open: the line stays up between the program's opens
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        print("tester stand-in on %s (%s)" % (args.link, os.ttyname(slave)), flush=True)
        serve_serial(tester, master)
    finally:
        if os.path.islink(args.link):
            os.remove(args.link)


if __name__ == "__main__":
    main()
